namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class AnforderungProcessGetResponseV7 
    {
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV7 AnsprechpartnerData { get; set; }
    
        /// <summary>
        /// Das Ergebnis für die DocumentRequestData.
        /// </summary>
        /// <example>
        /// {"documentRequestList":null,"total":0}
        /// </example>
        [Newtonsoft.Json.JsonProperty("documentRequestData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DocumentRequestListResponseV7 DocumentRequestData { get; set; }
    
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV7 LeistungserbringerProcessData { get; set; }
    }
}
