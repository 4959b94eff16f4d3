using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class FilterValue 
    {
        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }
        
        [JsonProperty("operator", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Operator { get; set; }
        
        [JsonProperty("field", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Field { get; set; }
        
        [JsonProperty("ignoreCase", Required = Required.Always)]
        public bool IgnoreCase { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static FilterValue FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FilterValue>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
