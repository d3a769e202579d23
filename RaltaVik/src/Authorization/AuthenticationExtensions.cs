/*
 * Wires a custom authentication scheme into ASP.NET Core: AddCustomAuthentication builds a
 * provider from an AuthenticationSettings object and registers both as singletons, and
 * UseCustomAuthentication adds AuthMiddleware to the request pipeline. The nested
 * AuthenticationDefaults presets produce ready-made settings objects for each method, identified
 * by the Method string, for passing to AddCustomAuthentication.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace RaltaVik.Authorization
{
    public static class AuthenticationExtensions
    {
        public static IServiceCollection AddCustomAuthentication(this IServiceCollection services,
            AuthenticationSettings settings)
        {
            // The provider is built once, at registration time, so any error the factory raises
            // for these settings surfaces during service setup rather than on a request.
            var provider = AuthProviderFactory.Create(settings);
            // AddSingleton infers the service type from the compile-time type returned by Create,
            // so consumers must resolve that exact type.
            services.AddSingleton(provider);
            services.AddSingleton(settings);
            return services;
        }

        public static IApplicationBuilder UseCustomAuthentication(this IApplicationBuilder app)
        {
            return app.UseMiddleware<AuthMiddleware>();
        }

        public static class AuthenticationDefaults
        {
            public static AuthenticationSettings None()
            {
                return new AuthenticationSettings { Method = "None" };
            }

            public static AuthenticationSettings ApiKey(
                string apiKey,
                string headerName = "X-API-KEY",
                bool allowQueryParameter = false)
            {
                return new AuthenticationSettings
                {
                    Method = "ApiKey",
                    ApiKey = apiKey,
                    ApiKeyHeaderName = headerName,
                    ApiKeyAllowQueryParameter = allowQueryParameter
                };
            }

            /// <summary>
            /// Secure connections are required unless the caller opts out; the users list reference
            /// is stored as given, so later changes to that list show through the settings.
            /// </summary>
            public static AuthenticationSettings Basic(
                List<BasicUser> users,
                bool requireSecureConnection = true)
            {
                return new AuthenticationSettings
                {
                    Method = "Basic",
                    BasicUsers = users,
                    BasicRequireSecureConnection = requireSecureConnection
                };
            }

            public static AuthenticationSettings Jwt(
                string jwtKey,
                string? issuer = null,
                string? audience = null)
            {
                // Issuer and audience checks are switched on only for non-blank values: Jwt(key)
                // stores empty strings and validates neither, while Jwt(key, "api") validates the
                // issuer only.
                return new AuthenticationSettings
                {
                    Method = "Jwt",
                    JwtKey = jwtKey,
                    JwtIssuer = issuer ?? "",
                    JwtAudience = audience ?? "",
                    JwtValidateIssuer = !string.IsNullOrWhiteSpace(issuer),
                    JwtValidateAudience = !string.IsNullOrWhiteSpace(audience),
                    JwtValidateLifetime = true,
                    JwtValidateIssuerSigningKey = true
                };
            }

            public static AuthenticationSettings OAuth2(
                string authority,
                string clientId,
                string? audience = null,
                string? scope = null)
            {
                // Issuer and lifetime are always validated, the audience only when a non-blank one
                // is given; a missing audience or scope becomes an empty string.
                return new AuthenticationSettings
                {
                    Method = "OAuth2",
                    OAuth2Authority = authority,
                    OAuth2ClientId = clientId,
                    OAuth2Audience = audience ?? "",
                    OAuth2Scope = scope ?? "",
                    OAuth2ValidateIssuer = true,
                    OAuth2ValidateAudience = !string.IsNullOrWhiteSpace(audience),
                    OAuth2ValidateLifetime = true
                };
            }
        }
    }
}
