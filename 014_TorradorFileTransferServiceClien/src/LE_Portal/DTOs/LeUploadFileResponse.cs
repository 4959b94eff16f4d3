using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LeUploadFileResponse
    {
        [JsonProperty("success", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }

        [JsonProperty("updatedFiles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LeUploadedFile> UpdatedFiles { get; set; }

        public string ToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());

        public static LeUploadFileResponse FromJson(string data) => Newtonsoft.Json.JsonConvert.DeserializeObject<LeUploadFileResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
    }
}
