using System.Collections.Generic;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    /// <summary>
    /// Filter für das Datagrid
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Filter 
    {
        [JsonProperty("filters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<FilterValue> Filters { get; set; }
        
        [JsonProperty("logic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Logic { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static Filter FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Filter>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
