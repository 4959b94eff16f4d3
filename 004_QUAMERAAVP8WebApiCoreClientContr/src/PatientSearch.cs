using System;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    /// <summary>
    /// Patienten Suche
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PatientSearch 
    {
        [JsonProperty("NAME", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NAME { get; set; }
        
        [JsonProperty("GEB_DAT", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? GEB_DAT { get; set; }
        
        [JsonProperty("PAT_NR", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PAT_NR { get; set; }
        
        [JsonProperty("ARCHIV", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ARCHIV { get; set; }
        
        [JsonProperty("EINRICHTUNG", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EINRICHTUNG { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PatientSearch FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PatientSearch>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
