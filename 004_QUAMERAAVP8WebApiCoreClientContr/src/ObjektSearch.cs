using System;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    /// <summary>
    /// Objekt Suche
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class ObjektSearch 
    {
        [JsonProperty("OLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        [JsonProperty("PLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PLFD { get; set; }
        
        [JsonProperty("AUFN_NR", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AUFN_NR { get; set; }
        
        [JsonProperty("ABT", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ABT { get; set; }
        
        [JsonProperty("TYP", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TYP { get; set; }
        
        [JsonProperty("ADATUM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? ADATUM { get; set; }
        
        [JsonProperty("EDATUM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? EDATUM { get; set; }
        
        [JsonProperty("ARCHIV", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ARCHIV { get; set; }
        
        [JsonProperty("FILM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FILM { get; set; }
        
        [JsonProperty("BLIP", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BLIP { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ObjektSearch FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ObjektSearch>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
