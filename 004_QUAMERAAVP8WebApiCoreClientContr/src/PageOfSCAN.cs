using System.Collections.Generic;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PageOfSCAN 
    {
        [JsonProperty("CurrentPage", Required = Required.Always)]
        public long CurrentPage { get; set; }
        
        [JsonProperty("TotalPages", Required = Required.Always)]
        public long TotalPages { get; set; }
        
        [JsonProperty("TotalItems", Required = Required.Always)]
        public long TotalItems { get; set; }
        
        [JsonProperty("ItemsPerPage", Required = Required.Always)]
        public long ItemsPerPage { get; set; }
        
        [JsonProperty("Items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SCAN> Items { get; set; }
        
        [JsonProperty("Context", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Context { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PageOfSCAN FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PageOfSCAN>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
