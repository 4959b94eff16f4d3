using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class TreeSearchModel 
    {
        [JsonProperty("PLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PLFD { get; set; }
        
        [JsonProperty("OLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TreeSearchModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TreeSearchModel>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
