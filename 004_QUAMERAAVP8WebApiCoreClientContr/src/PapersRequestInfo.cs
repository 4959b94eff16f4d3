using System;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    /// <summary>
    /// Infos zum PapersRequest
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PapersRequestInfo 
    {
        [JsonProperty("OLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        [JsonProperty("PLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PLFD { get; set; }
        
        [JsonProperty("AUFN_NR", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AUFN_NR { get; set; }
        
        [JsonProperty("ABT", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ABT { get; set; }
        
        [JsonProperty("ADATUM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? ADATUM { get; set; }
        
        [JsonProperty("EDATUM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? EDATUM { get; set; }
        
        [JsonProperty("AB_EMPF", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AB_EMPF { get; set; }
        
        [JsonProperty("ANNAME", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ANNAME { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PapersRequestInfo FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PapersRequestInfo>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
