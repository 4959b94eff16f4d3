
namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DocumentRequestListResponseV6
    {
        /// <summary>
        /// Antwort Liste der Document-Anforderungen
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documentRequestListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DocumentRequestDTOV6>? DocumentRequestListe { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }
    }
}
