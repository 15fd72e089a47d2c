/*
 * Request body carrying a refresh token, written by Newtonsoft.Json under the key refreshToken;
 * the token may be null.
 */
using Newtonsoft.Json;

namespace EvvaRex.BussinessObjects.Salud
{
    public class RefreshRequest
    {
        public RefreshRequest()
        {
        }

        public RefreshRequest(string? refreshToken = null)
        {
            RefreshToken = refreshToken;
        }

        [JsonProperty(PropertyName = "refreshToken")]
        public string? RefreshToken { get; set; }

    }
}
