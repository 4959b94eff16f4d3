using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v12.0.0.0))")]
    public class LeQuestionUpdateResponse
    {
        [JsonProperty("success", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }

        [JsonProperty("errorMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        public string ToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());

        public static LeQuestionUpdateResponse FromJson(string data) => Newtonsoft.Json.JsonConvert.DeserializeObject<LeQuestionUpdateResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
    }
}
