using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PapersRequestModel 
    {
        [JsonProperty("OLFD", Required = Required.Always)]
        public string OLFD { get; set; }
        
        [JsonProperty("GRUND", Required = Required.Always)]
        public string GRUND { get; set; }
        
        [JsonProperty("STAT", Required = Required.Always)]
        public string STAT { get; set; }
        
        [JsonProperty("FREITEXT", Required = Required.Always)]
        public string FREITEXT { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PapersRequestModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PapersRequestModel>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
