using Microsoft.AspNetCore.Http;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace RaltaVik.Authorization
{
    /// <summary>
    /// Admits every request.
    /// </summary>
    internal class NoneAuthProvider : IAuthProvider
    {
        public Task<bool> AuthenticateAsync(HttpContext context) => Task.FromResult(true);
    }

    /// <summary>
    /// Admits a request carrying the API key in the configured header, or in the query parameter of
    /// the same name when ApiKeyAllowQueryParameter is set.
    /// </summary>
    internal class ApiKeyAuthProvider : IAuthProvider
    {
        private readonly AuthenticationSettings _settings;

        public ApiKeyAuthProvider(AuthenticationSettings settings) => _settings = settings;

        public Task<bool> AuthenticateAsync(HttpContext context)
        {
            string key = context.Request.Headers[_settings.ApiKeyHeaderName];
            if (string.IsNullOrEmpty(key) && _settings.ApiKeyAllowQueryParameter)
                key = context.Request.Query[_settings.ApiKeyHeaderName];

            return Task.FromResult(!string.IsNullOrEmpty(key) && key == _settings.ApiKey);
        }
    }

    /// <summary>
    /// Admits a request whose Basic credentials match a stored user (user names ignore case, as in
    /// the users dialog). With BasicRequireSecureConnection only HTTPS requests are admitted.
    /// </summary>
    internal class BasicAuthProvider : IAuthProvider
    {
        private readonly AuthenticationSettings _settings;

        public BasicAuthProvider(AuthenticationSettings settings) => _settings = settings;

        public Task<bool> AuthenticateAsync(HttpContext context)
        {
            if (_settings.BasicRequireSecureConnection && !context.Request.IsHttps)
                return Task.FromResult(false);

            string header = context.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return Task.FromResult(false);

            string credentials;
            try
            {
                credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return Task.FromResult(false);
            }

            int separator = credentials.IndexOf(':');
            if (separator < 0)
                return Task.FromResult(false);

            string username = credentials.Substring(0, separator);
            string password = credentials.Substring(separator + 1);

            return Task.FromResult(_settings.BasicUsers?.Any(u =>
                string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase) && u.Password == password) == true);
        }
    }

    /// <summary>
    /// Admits a request with a bearer token signed with JwtKey (HMAC); issuer, audience and
    /// lifetime are checked as the flags say, with the clock skew.
    /// </summary>
    internal class JwtAuthProvider : IAuthProvider
    {
        private readonly TokenValidationParameters _parameters;

        public JwtAuthProvider(AuthenticationSettings settings)
        {
            _parameters = new TokenValidationParameters
            {
                ValidateIssuer = settings.JwtValidateIssuer,
                ValidIssuer = settings.JwtIssuer,
                ValidateAudience = settings.JwtValidateAudience,
                ValidAudience = settings.JwtAudience,
                ValidateLifetime = settings.JwtValidateLifetime,
                ValidateIssuerSigningKey = settings.JwtValidateIssuerSigningKey,
                // An empty key is reported by the dialog's test; here it admits no token.
                IssuerSigningKey = string.IsNullOrEmpty(settings.JwtKey) ? null : new SymmetricSecurityKey(Encoding.UTF8.GetBytes(settings.JwtKey)),
                ClockSkew = TimeSpan.FromMinutes(settings.JwtClockSkewMinutes)
            };
        }

        public Task<bool> AuthenticateAsync(HttpContext context)
        {
            string? token = BearerToken.From(context);
            if (token == null)
                return Task.FromResult(false);

            try
            {
                context.User = new JwtSecurityTokenHandler().ValidateToken(token, _parameters, out _);
                return Task.FromResult(true);
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }
        }
    }

    /// <summary>
    /// Admits a request with a bearer token issued by the OAuth2 authority: the signing keys and
    /// the issuer come from the authority's OpenID configuration (and its JWKS). The audience is
    /// OAuth2Audience, or the client id when that is empty; each scope in OAuth2Scope must be granted.
    /// </summary>
    internal class OAuth2AuthProvider : IAuthProvider
    {
        private readonly AuthenticationSettings _settings;
        private readonly ConfigurationManager<OpenIdConnectConfiguration> _configurationManager;

        public OAuth2AuthProvider(AuthenticationSettings settings)
        {
            _settings = settings;

            string metadataAddress = string.IsNullOrWhiteSpace(settings.OAuth2MetadataAddress)
                ? settings.OAuth2Authority.TrimEnd('/') + "/.well-known/openid-configuration"
                : settings.OAuth2MetadataAddress;

            // HTTPS is required for the metadata, except from an authority on this machine.
            bool isLoopback = Uri.TryCreate(metadataAddress, UriKind.Absolute, out var uri) && uri.IsLoopback;

            _configurationManager = new ConfigurationManager<OpenIdConnectConfiguration>(
                metadataAddress,
                new OpenIdConnectConfigurationRetriever(),
                new HttpDocumentRetriever { RequireHttps = !isLoopback });
        }

        public async Task<bool> AuthenticateAsync(HttpContext context)
        {
            string? token = BearerToken.From(context);
            if (token == null)
                return false;

            try
            {
                var configuration = await _configurationManager.GetConfigurationAsync(context.RequestAborted);

                var parameters = new TokenValidationParameters
                {
                    ValidateIssuer = _settings.OAuth2ValidateIssuer,
                    ValidIssuer = configuration.Issuer,
                    ValidateAudience = _settings.OAuth2ValidateAudience,
                    ValidAudience = string.IsNullOrWhiteSpace(_settings.OAuth2Audience) ? _settings.OAuth2ClientId : _settings.OAuth2Audience,
                    ValidateLifetime = _settings.OAuth2ValidateLifetime,
                    IssuerSigningKeys = configuration.SigningKeys
                };

                var principal = new JwtSecurityTokenHandler { MapInboundClaims = false }.ValidateToken(token, parameters, out _);

                var granted = principal.FindAll("scope").Concat(principal.FindAll("scp"))
                    .SelectMany(c => c.Value.Split(' '));
                if (_settings.OAuth2Scope.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Except(granted).Any())
                    return false;

                context.User = principal;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    internal static class BearerToken
    {
        /// <summary>
        /// The token of an "Authorization: Bearer ..." header, or null.
        /// </summary>
        public static string? From(HttpContext context)
        {
            string header = context.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;

            return header.Substring(7).Trim();
        }
    }
}
