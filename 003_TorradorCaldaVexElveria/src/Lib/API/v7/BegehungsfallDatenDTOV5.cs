namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// Liste an Begehungsfalldaten.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BegehungsfallDatenDTOV5
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        /// <summary>
        /// Dokumente dürfen angefordert werden.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("antwort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Antwort { get; set; }

        /// <summary>
        /// Eindeutiger Schlüssel der entlassenden Fachabteilung.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungKey { get; set; }

        /// <summary>
        /// Name der entlassenden Fachabteilung.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }

        /// <summary>
        /// Eindeutiger Identifizer für die Begutachtungsdaten.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// IK-Nummer der Kasse.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }

        /// <summary>
        /// IKZ des Abrechnungsfalll im Krankenhaus.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }

        /// <summary>
        /// Standortnummer des Krankenhauses.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }

        /// <summary>
        /// Krankenversichertennummer des Patienten
        /// </summary>
        [Newtonsoft.Json.JsonProperty("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kvnr { get; set; }

        /// <summary>
        /// Vorgansnummer.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vorgangsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorgangsnummer { get; set; }

    }

}
