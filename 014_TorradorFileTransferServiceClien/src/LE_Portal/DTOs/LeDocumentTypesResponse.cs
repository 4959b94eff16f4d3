using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    using Torrador.FileTransfer.Service.Client.File.DTOs;
    using System.Collections.Generic;

    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_Dokument_Types_Response
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeDocumentTypesResponse 
    {
        [JsonProperty("success", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }
        
        [JsonProperty("errorMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }
        
        [JsonProperty("documentTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DocumentType> DocumentTypes { get; set; }


        public string ToJson() {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings { });
        }

        public static LeDocumentTypesResponse FromJson(string data) {
            return JsonConvert.DeserializeObject<LeDocumentTypesResponse>(data, new JsonSerializerSettings { });
        }
    }

}
