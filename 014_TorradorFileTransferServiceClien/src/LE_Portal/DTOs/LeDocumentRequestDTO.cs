using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_Dokumentenanforderung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeDocumentRequestDTO 
    {
        /// <summary>
        /// Dokumentenart
        /// </summary>
        [JsonProperty("documentArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentArt { get; set; }

        /// <summary>
        /// Dokumentenart
        /// </summary>
        [JsonProperty("documentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType { get; set; }

        /// <summary>
        /// Erläuterung
        /// </summary>
        [JsonProperty("erlaeuterung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Erlaeuterung { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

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

        public static LeDocumentRequestDTO FromJson(string data) {
            return JsonConvert.DeserializeObject<LeDocumentRequestDTO>(data, new JsonSerializerSettings { });
        }
    }

}
