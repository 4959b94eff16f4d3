using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_Dokumentenanforderung_Search_Response
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeDocumentRequestSearchResponse 
    {
        [JsonProperty("documentRequestListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LeDocumentRequestDTO> DocumentRequestListe { get; set; }


        public string ToJson() {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings { });
        }

        public static LeDocumentRequestSearchResponse FromJson(string data) {
            return JsonConvert.DeserializeObject<LeDocumentRequestSearchResponse>(data, new JsonSerializerSettings { });
        }
    }

}
