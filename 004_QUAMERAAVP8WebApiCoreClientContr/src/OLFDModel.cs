using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class OLFDModel 
    {
        [JsonProperty("OLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OLFDModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OLFDModel>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
