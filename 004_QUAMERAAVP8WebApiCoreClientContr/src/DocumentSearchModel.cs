using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class DocumentSearchModel 
    {
        [JsonProperty("OLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        [JsonProperty("NLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NLFD { get; set; }
        
        [JsonProperty("NODEID", Required = Required.Always)]
        public int NODEID { get; set; }
        
        [JsonProperty("NODEIDPARENT", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NODEIDPARENT { get; set; }
        
        [JsonProperty("VTID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VTID { get; set; }
        
        [JsonProperty("page", Required = Required.Always)]
        public long Page { get; set; }
        
        [JsonProperty("pageSize", Required = Required.Always)]
        public long PageSize { get; set; }
        
        [JsonProperty("skip", Required = Required.Always)]
        public long Skip { get; set; }
        
        [JsonProperty("take", Required = Required.Always)]
        public long Take { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DocumentSearchModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DocumentSearchModel>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
