using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// Zu uploadender Vorgang
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ProcessCheckInRequestV5
    {
        /// <summary>
        /// Betreff
        /// </summary>
        [JsonProperty("betreff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Betreff { get; set; }

        /// <summary>
        /// EAP-Auftragsnummer
        /// </summary>
        [JsonProperty("externeVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }

        /// <summary>
        /// Typ der Vorgangsnummer System = "EAP", Rechnung="VR"
        /// </summary>
        [JsonProperty("vorgangsArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }

        /// <summary>
        /// AD-Nummer
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

        /// <summary>
        /// wegelassen
        /// </summary>
        [JsonProperty("vorgangsText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }

    }
    /// <summary>
    /// Zu uploadender Vorgang
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ProcessCheckInRequestV6
    {
        /// <summary>
        /// Betreff
        /// </summary>
        [JsonProperty("betreff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Betreff { get; set; }

        /// <summary>
        /// EAP-Auftragsnummer
        /// </summary>
        [JsonProperty("externeVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }

        /// <summary>
        /// Typ der Vorgangsnummer System = "EAP", Rechnung="VR"
        /// </summary>
        [JsonProperty("vorgangsArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }

        /// <summary>
        /// AD-Nummer
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

        /// <summary>
        /// wegelassen
        /// </summary>
        [JsonProperty("vorgangsText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }

    }
    /// <summary>
    /// Zu uploadender Vorgang
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ProcessCheckInRequestV7
    {
        /// <summary>
        /// Betreff
        /// </summary>
        [JsonProperty("betreff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Betreff { get; set; }

        /// <summary>
        /// EAP-Auftragsnummer
        /// </summary>
        [JsonProperty("externeVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }

        /// <summary>
        /// Typ der Vorgangsnummer System = "EAP", Rechnung="VR"
        /// </summary>
        [JsonProperty("vorgangsArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }

        /// <summary>
        /// AD-Nummer
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

        /// <summary>
        /// wegelassen
        /// </summary>
        [JsonProperty("vorgangsText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }

    }
}
