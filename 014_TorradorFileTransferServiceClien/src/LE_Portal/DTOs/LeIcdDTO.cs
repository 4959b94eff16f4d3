using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_ICD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeIcdDTO 
    {
        [JsonProperty("success", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }
        
        [JsonProperty("errorMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// ICD Key
        /// </summary>
        [JsonProperty("icdKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IcdKey { get; set; }

        /// <summary>
        /// ICD Text
        /// </summary>
        [JsonProperty("icdText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IcdText { get; set; }

        /// <summary>
        /// Mandant-Organisation-ID
        /// </summary>
        [JsonProperty("mandantOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        /// <summary>
        /// Teilnehmer-Organisation-ID
        /// </summary>
        [JsonProperty("teilnehmerOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// Vorgangs-ID
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }


        public string ToJson() {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings { });
        }

        public static LeIcdDTO FromJson(string data) {
            return JsonConvert.DeserializeObject<LeIcdDTO>(data, new JsonSerializerSettings { });
        }
    }

}
