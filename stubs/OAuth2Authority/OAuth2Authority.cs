// Stand-in for an OAuth2 / OpenID Connect authority (a sign-in service, which is not rebuilt here).
// It serves its metadata (/.well-known/openid-configuration) and its signing keys (/jwks) over
// HTTP on this machine, and issues RS256 access tokens signed with its key, so that the OAuth2
// path of RaltaVik.Authorization can run against it (used by tests/RaltaVik.Tests).
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace OAuth2Authority
{
    public sealed class LocalAuthority : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly RsaSecurityKey _key = new RsaSecurityKey(RSA.Create(2048)) { KeyId = "stand-in-key" };

        /// <summary>Issuer and base address, e.g. http://127.0.0.1:50123 (no trailing slash).</summary>
        public string Authority { get; }

        public LocalAuthority()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Authority = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(Authority + "/");
            _listener.Start();
            Task.Run(ServeAsync);
        }

        /// <summary>Issues an access token as the token endpoint of a sign-in service would.</summary>
        public string IssueToken(string audience, string scope, TimeSpan lifetime)
        {
            var subject = new ClaimsIdentity(new[] { new Claim("sub", "client"), new Claim("scope", scope) });
            var now = DateTime.UtcNow;
            return new JwtSecurityTokenHandler().CreateEncodedJwt(Authority, audience, subject,
                now.AddMinutes(-1), now.Add(lifetime), now.AddMinutes(-1),
                new SigningCredentials(_key, SecurityAlgorithms.RsaSha256));
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }

                string? body = context.Request.Url.AbsolutePath switch
                {
                    "/.well-known/openid-configuration" =>
                        $"{{\"issuer\":\"{Authority}\",\"jwks_uri\":\"{Authority}/jwks\",\"token_endpoint\":\"{Authority}/token\"," +
                        "\"id_token_signing_alg_values_supported\":[\"RS256\"]}",
                    "/jwks" => Jwks(),
                    _ => null
                };

                context.Response.StatusCode = body == null ? 404 : 200;
                if (body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "application/json";
                    await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
        }

        private string Jwks()
        {
            var p = _key.Rsa.ExportParameters(false);
            return $"{{\"keys\":[{{\"kty\":\"RSA\",\"use\":\"sig\",\"alg\":\"RS256\",\"kid\":\"{_key.KeyId}\"," +
                   $"\"n\":\"{Base64UrlEncoder.Encode(p.Modulus)}\",\"e\":\"{Base64UrlEncoder.Encode(p.Exponent)}\"}}]}}";
        }

        public void Dispose() => _listener.Close();
    }
}
