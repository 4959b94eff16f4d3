using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class ThumbInfo 
    {
        [JsonProperty("SLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SLFD { get; set; }
        
        [JsonProperty("NLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NLFD { get; set; }
        
        [JsonProperty("MIMETYPE", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MIMETYPE { get; set; }
        
        [JsonProperty("DOKBEZLANG", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DOKBEZLANG { get; set; }
        
        [JsonProperty("TITEL", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TITEL { get; set; }
        
        [JsonProperty("PAGE", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PAGE { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ThumbInfo FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ThumbInfo>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
