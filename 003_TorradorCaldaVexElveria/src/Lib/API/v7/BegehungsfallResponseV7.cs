namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// Datenmodell für Antwort 'Begehungsfallabfrage'.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BegehungsfallResponseV7
    {
        /// <summary>
        /// Liste der Vorgänge.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("begehungsfallListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BegehungsfallDTOV7> BegehungsfallListe { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
