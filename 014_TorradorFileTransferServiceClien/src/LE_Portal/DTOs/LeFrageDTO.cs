using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_Frage
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeFrageDTO 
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
        /// Antwort
        /// </summary>
        [JsonProperty("antwort", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Antwort { get; set; }

        /// <summary>
        /// Ergebnis
        /// </summary>
        [JsonProperty("ergebnis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ergebnis { get; set; }

        /// <summary>
        /// Erläuterung
        /// </summary>
        [JsonProperty("erlaeuterung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Erlaeuterung { get; set; }

        /// <summary>
        /// Frage
        /// </summary>
        [JsonProperty("frageStellung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FrageStellung { get; set; }

        /// <summary>
        /// Fragetext
        /// </summary>
        [JsonProperty("frageText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FrageText { get; set; }

        /// <summary>
        /// Herkunft
        /// </summary>
        [JsonProperty("herkunft", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Herkunft { get; set; }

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

        public static LeFrageDTO FromJson(string data) {
            return JsonConvert.DeserializeObject<LeFrageDTO>(data, new JsonSerializerSettings { });
        }
    }

}
