/*
 * Data shape for an authorize reply: an overall success flag, an optional error message and
 * per-tenant results, round-tripped through ToJson and FromJson with default Newtonsoft settings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    public class CaldaVexAuthorizeResponse
    {
        /// <summary>
        /// A JSON null for success makes FromJson throw, while a missing key leaves it false.
        /// </summary>
        [JsonProperty("success", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }

        [JsonProperty("errorMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// ToJson omits ErrorMessage and Tenants while they are null.
        /// </summary>
        [JsonProperty("tenants", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<CaldaVexAuthorizeTenant> Tenants { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static CaldaVexAuthorizeResponse FromJson(string data) => JsonConvert.DeserializeObject<CaldaVexAuthorizeResponse>(data, new JsonSerializerSettings());
    }
}
