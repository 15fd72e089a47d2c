/*
 * Defines the token payload exchanged as camelCase JSON through JsonProperty names, and the body
 * sent to ask for a refresh.
 */
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    public class AccessTokenResponse
    {
        public AccessTokenResponse()
        {
        }

        /// <summary>
        /// Every parameter is optional, so a partial response can be built. TokenType can only be
        /// set here or by deserialization, because its setter is private.
        /// </summary>
        public AccessTokenResponse(string tokenType = null, string accessToken = null, long? expiresIn = null, string refreshToken = null)
        {
            this.TokenType = tokenType;
            this.AccessToken = accessToken;
            this.ExpiresIn = expiresIn;
            this.RefreshToken = refreshToken;
        }

        [JsonProperty(PropertyName = "tokenType")]
        public string TokenType { get;  private set; }

        [JsonProperty(PropertyName = "accessToken")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Lifetime in seconds. AccessStateContainer.AddUser turns it into an absolute expiry and
        /// treats null as already expired.
        /// </summary>
        [JsonProperty(PropertyName = "expiresIn")]
        public long? ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken { get; set; }
    }

    public class RefreshRequest
    {
        public RefreshRequest()
        {
        }

        public RefreshRequest(string refreshToken = null)
        {
            this.RefreshToken = refreshToken;
        }

        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken { get; set; }
    }
}
