using System.Collections.Generic;

namespace RaltaVik.Authorization
{
    /// <summary>
    /// Authentication settings of the MCP web server, saved inside the .jcfg (McpConfig.AuthSettings).
    /// Method is one of "None", "ApiKey", "Basic", "Jwt", "OAuth2"; only the fields of that method are used.
    /// </summary>
    public class AuthenticationSettings
    {
        public string Method { get; set; } = "None";

        #region ApiKey
        public string ApiKey { get; set; } = "";
        public string ApiKeyHeaderName { get; set; } = "X-API-KEY";
        /// <summary>Also accept the key as query parameter named like the header.</summary>
        public bool ApiKeyAllowQueryParameter { get; set; } = false;
        #endregion

        #region Basic
        public List<BasicUser> BasicUsers { get; set; } = new List<BasicUser>();
        public bool BasicRequireSecureConnection { get; set; } = true;
        #endregion

        #region Jwt
        public string JwtKey { get; set; } = "";
        public string JwtIssuer { get; set; } = "";
        public string JwtAudience { get; set; } = "";
        public bool JwtValidateIssuer { get; set; } = false;
        public bool JwtValidateAudience { get; set; } = false;
        public bool JwtValidateLifetime { get; set; } = true;
        public bool JwtValidateIssuerSigningKey { get; set; } = true;
        public int JwtClockSkewMinutes { get; set; } = 5;
        #endregion

        #region OAuth2
        public string OAuth2Authority { get; set; } = "";
        public string OAuth2ClientId { get; set; } = "";
        public string OAuth2Audience { get; set; } = "";
        /// <summary>Space separated scopes a token must carry (empty: none required).</summary>
        public string OAuth2Scope { get; set; } = "";
        public bool OAuth2ValidateIssuer { get; set; } = true;
        public bool OAuth2ValidateAudience { get; set; } = false;
        public bool OAuth2ValidateLifetime { get; set; } = true;
        /// <summary>OpenID configuration address; empty: {Authority}/.well-known/openid-configuration.</summary>
        public string OAuth2MetadataAddress { get; set; } = "";
        #endregion
    }
}
