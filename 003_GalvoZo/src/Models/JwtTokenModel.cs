/*
 * Deserialization target for a token response: Newtonsoft maps JSON keys in snake_case or with a
 * leading dot, such as access_token and .expires, onto these properties, and ExpiresOn is read as
 * a DateTime.
 */
using Newtonsoft.Json;

namespace GalvoZo.Models
{
    public class JwtTokenModel
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }
        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
        [JsonProperty(PropertyName = "expires_in")]
        public int ExpiresIn { get; set; }
        [JsonProperty(PropertyName = "username")]
        public string UserName { get; set; }
        [JsonProperty(PropertyName = ".issued")]
        public DateTime issued { get; set; }
        [JsonProperty(PropertyName = ".expires")]
        public DateTime ExpiresOn { get; set; }
    }
}
