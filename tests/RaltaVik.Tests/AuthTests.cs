/*
 * Drives the authentication middleware with in-memory requests and checks which ones reach the
 * next step, for the none, API key, Basic, JWT and OAuth2 methods. Send builds the provider from
 * the settings on every call, so a test can change a setting between two requests and see the
 * effect on the second. JWT tokens are signed locally with a shared HMAC key, and OAuth2 tokens
 * come from a local authority.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Builder.Internal;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using OAuth2Authority;
using RaltaVik.Authorization;
using RaltaVik.Mcp;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using static RaltaVik.Authorization.AuthenticationExtensions;

namespace RaltaVik.Tests
{
    public class AuthTests
    {
        /// <summary>Runs one request through AuthMiddleware; the next step answers 200.</summary>
        private static async Task<int> Send(AuthenticationSettings settings, Action<HttpRequest> request)
        {
            // The terminal delegate sets 200, so a 401 means the middleware stopped the request
            // before it got there.
            var middleware = new AuthMiddleware(c => { c.Response.StatusCode = 200; return Task.CompletedTask; },
                AuthProviderFactory.Create(settings));
            var context = new DefaultHttpContext();
            request(context.Request);
            await middleware.InvokeAsync(context);
            return context.Response.StatusCode;
        }

        /// <summary>
        /// Encodes user:password as Base64 of its UTF-8 bytes; with the password pa:ss the text
        /// holds two colons, and the admitted request shows the server splits at the first colon
        /// only.
        /// </summary>
        private static string BasicHeader(string user, string password) =>
            "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));

        [Fact]
        public async Task None_AdmitsEveryRequest_ThroughDiPipeline()
        {
            // Goes through the service collection and the application builder instead of Send, so
            // it also checks that the registration and middleware extensions fit together.
            var services = new ServiceCollection().AddCustomAuthentication(AuthenticationDefaults.None());
            var app = new ApplicationBuilder(services.BuildServiceProvider());
            app.UseCustomAuthentication();
            app.Run(c => { c.Response.StatusCode = 200; return Task.CompletedTask; });

            var context = new DefaultHttpContext();
            await app.Build()(context);

            Assert.Equal(200, context.Response.StatusCode);
        }

        [Fact]
        public void UnknownMethod_IsRejectedByFactory()
        {
            // The factory does not accept this method name, so creation fails before any
            // middleware exists.
            Assert.Throws<NotSupportedException>(() => AuthProviderFactory.Create(new AuthenticationSettings { Method = "Kerberos" }));
        }

        [Fact]
        public async Task ApiKey_AdmitsKeyInHeader_QueryOnlyWhenAllowed()
        {
            var settings = AuthenticationDefaults.ApiKey("secret-key", "X-Key");

            // Only the configured header name carrying the exact key is admitted; the X-API-KEY
            // header and a wrong value both give 401.
            Assert.Equal(200, await Send(settings, r => r.Headers["X-Key"] = "secret-key"));
            Assert.Equal(401, await Send(settings, r => r.Headers["X-Key"] = "wrong"));
            Assert.Equal(401, await Send(settings, r => r.Headers["X-API-KEY"] = "secret-key"));
            Assert.Equal(401, await Send(settings, r => { }));
            // The query parameter uses the header name and is refused while
            // ApiKeyAllowQueryParameter is still false.
            Assert.Equal(401, await Send(settings, r => r.QueryString = new QueryString("?X-Key=secret-key")));

            settings.ApiKeyAllowQueryParameter = true;
            Assert.Equal(200, await Send(settings, r => r.QueryString = new QueryString("?X-Key=secret-key")));
        }

        [Fact]
        public async Task Basic_AdmitsStoredUser_OverHttpsWhenRequired()
        {
            var settings = AuthenticationDefaults.Basic(new List<BasicUser> { new BasicUser("alice", "pa:ss") });

            // The user name differs in case from the stored one and is still admitted; a wrong
            // password, an unknown user or a missing header gives 401.
            Assert.Equal(200, await Send(settings, r => { r.IsHttps = true; r.Headers["Authorization"] = BasicHeader("Alice", "pa:ss"); }));
            Assert.Equal(401, await Send(settings, r => { r.IsHttps = true; r.Headers["Authorization"] = BasicHeader("alice", "wrong"); }));
            Assert.Equal(401, await Send(settings, r => { r.IsHttps = true; r.Headers["Authorization"] = BasicHeader("bob", "pa:ss"); }));
            Assert.Equal(401, await Send(settings, r => r.IsHttps = true));
            // Correct credentials over plain HTTP are refused because the Basic defaults require a
            // secure connection; clearing that flag admits the same request.
            Assert.Equal(401, await Send(settings, r => r.Headers["Authorization"] = BasicHeader("alice", "pa:ss")));

            settings.BasicRequireSecureConnection = false;
            Assert.Equal(200, await Send(settings, r => r.Headers["Authorization"] = BasicHeader("alice", "pa:ss")));
        }

        private const string JwtKey = "0123456789abcdef0123456789abcdef";

        /// <summary>
        /// Not-before and issued-at lie one hour before the given expiry, so a token with a future
        /// expiry is valid at once and one with a past expiry is past its whole window.
        /// </summary>
        private static string Jwt(string key, string issuer, string audience, DateTime expires) =>
            new JwtSecurityTokenHandler().CreateEncodedJwt(issuer, audience, new ClaimsIdentity(new[] { new Claim("sub", "client") }),
                expires.AddHours(-1), expires, expires.AddHours(-1),
                new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)), SecurityAlgorithms.HmacSha256));

        [Fact]
        public async Task Jwt_AdmitsSignedToken_ChecksIssuerAudienceLifetimeWithSkew()
        {
            var settings = AuthenticationDefaults.Jwt(JwtKey, "me", "mcp");
            var valid = DateTime.UtcNow.AddMinutes(10);
            Func<string, Action<HttpRequest>> bearer = t => r => r.Headers["Authorization"] = "Bearer " + t;

            Assert.Equal(200, await Send(settings, bearer(Jwt(JwtKey, "me", "mcp", valid))));
            Assert.Equal(401, await Send(settings, r => { }));
            // Upper-casing the key changes the HMAC bytes, so the signature no longer verifies.
            Assert.Equal(401, await Send(settings, bearer(Jwt(JwtKey.ToUpper(), "me", "mcp", valid))));
            Assert.Equal(401, await Send(settings, bearer(Jwt(JwtKey, "other", "mcp", valid))));
            Assert.Equal(401, await Send(settings, bearer(Jwt(JwtKey, "me", "other", valid))));
            // Expired 2 minutes ago: inside the default 5 minutes skew, outside a skew of 1 minute.
            string expired = Jwt(JwtKey, "me", "mcp", DateTime.UtcNow.AddMinutes(-2));
            Assert.Equal(200, await Send(settings, bearer(expired)));
            settings.JwtClockSkewMinutes = 1;
            Assert.Equal(401, await Send(settings, bearer(expired)));
            // With lifetime checks off the skew no longer matters, and the same expired token is
            // admitted.
            settings.JwtValidateLifetime = false;
            Assert.Equal(200, await Send(settings, bearer(expired)));
        }

        [Fact]
        public async Task OAuth2_AdmitsTokenOfAuthority_ByItsMetadataAndKeys()
        {
            using var authority = new LocalAuthority();
            var settings = AuthenticationDefaults.OAuth2(authority.Authority, "client-1", "mcp-api", "mcp.read");
            Func<string, Action<HttpRequest>> bearer = t => r => r.Headers["Authorization"] = "Bearer " + t;

            // The scope claim is a space-separated list, so mcp.read next to another scope
            // satisfies the required scope.
            Assert.Equal(200, await Send(settings, bearer(authority.IssueToken("mcp-api", "mcp.read other", TimeSpan.FromMinutes(5)))));
            Assert.Equal(401, await Send(settings, r => { }));
            Assert.Equal(401, await Send(settings, bearer(authority.IssueToken("other-api", "mcp.read", TimeSpan.FromMinutes(5)))));
            Assert.Equal(401, await Send(settings, bearer(authority.IssueToken("mcp-api", "other", TimeSpan.FromMinutes(5)))));
            // Same issuer and key id, but signed by a key the authority does not publish.
            string forged = new JwtSecurityTokenHandler().CreateEncodedJwt(authority.Authority, "mcp-api",
                new ClaimsIdentity(new[] { new Claim("scope", "mcp.read") }), null, DateTime.UtcNow.AddMinutes(5), null,
                new SigningCredentials(new RsaSecurityKey(RSA.Create(2048)) { KeyId = "stand-in-key" }, SecurityAlgorithms.RsaSha256));
            // The forged token passes issuer, audience, scope and lifetime, which leaves its
            // signature against the authority's keys as the check that must fail.
            Assert.Equal(401, await Send(settings, bearer(forged)));
        }
    }
}
