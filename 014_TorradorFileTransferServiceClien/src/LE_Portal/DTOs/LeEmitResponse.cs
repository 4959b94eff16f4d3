using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_Emit_Response
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeEmitResponse 
    {
        [JsonProperty("success", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }
        
        [JsonProperty("errorMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Beurteilung
        /// </summary>
        [JsonProperty("beurteilung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Beurteilung { get; set; }

        /// <summary>
        /// Datum Emit
        /// </summary>
        [JsonProperty("datumEmit", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset DatumEmit { get; set; }

        /// <summary>
        /// Datum Prüfung
        /// </summary>
        [JsonProperty("datumPruefung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? DatumPruefung { get; set; }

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
        /// Prüfung Ort
        /// </summary>
        [JsonProperty("pruefungOrt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PruefungOrt { get; set; }

        /// <summary>
        /// Sachverhalt
        /// </summary>
        [JsonProperty("sachverhalt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Sachverhalt { get; set; }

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

        public static LeEmitResponse FromJson(string data) {
            return JsonConvert.DeserializeObject<LeEmitResponse>(data, new JsonSerializerSettings { });
        }
    }

}
