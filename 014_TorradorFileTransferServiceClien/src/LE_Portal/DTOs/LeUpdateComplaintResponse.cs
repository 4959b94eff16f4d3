using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeUpdateComplaintResponse
    {
        [JsonProperty("success", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }

        [JsonProperty("errorMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static LeUpdateComplaintResponse FromJson(string data) => JsonConvert.DeserializeObject<LeUpdateComplaintResponse>(data, new JsonSerializerSettings());
    }
}
