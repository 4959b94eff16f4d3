/*
 * Holds one tenant's entry inside CaldaVexAuthorizeResponse.Tenants: its Ik, whether it is
 * authorized, and an optional error message.
 */
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    public class CaldaVexAuthorizeTenant
    {
        [JsonProperty("ik", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ik { get; set; }

        /// <summary>
        /// A missing or null isAuthorize is skipped on read, so the value stays false.
        /// </summary>
        [JsonProperty("isAuthorize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAuthorize { get; set; }

        [JsonProperty("errorMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }
    }
}
