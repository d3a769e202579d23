/*
 * Turns the Method string from the settings into the provider that checks each request; every
 * provider except the none provider gets the whole settings object.
 */
using System;

namespace RaltaVik.Authorization
{
    /// <summary>
    /// Creates the provider for the method named in the settings.
    /// </summary>
    public static class AuthProviderFactory
    {
        public static IAuthProvider Create(AuthenticationSettings settings)
        {
            switch (settings.Method)
            {
                case "None":
                    return new NoneAuthProvider();
                case "ApiKey":
                    return new ApiKeyAuthProvider(settings);
                case "Basic":
                    return new BasicAuthProvider(settings);
                case "Jwt":
                    return new JwtAuthProvider(settings);
                case "OAuth2":
                    return new OAuth2AuthProvider(settings);
                default:
                    // Matching is exact and case-sensitive, so a value such as "jwt" throws here.
                    throw new NotSupportedException($"Unknown authentication method: {settings.Method}");
            }
        }
    }
}
