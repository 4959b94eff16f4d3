using System.Collections.Generic;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    /// <summary>
    /// Infos zum möglichen Empfänger und Grund
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PapersRequestInfoEmpfGrund 
    {
        [JsonProperty("EMPF", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TextValue> EMPF { get; set; }
        
        [JsonProperty("GRUND", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TextValue> GRUND { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PapersRequestInfoEmpfGrund FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PapersRequestInfoEmpfGrund>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
