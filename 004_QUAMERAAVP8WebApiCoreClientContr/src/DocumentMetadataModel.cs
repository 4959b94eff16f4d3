using System;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    /// <summary>
    /// Dokumenten-Metadaten für das Importieren in die Dokumenten-Datenbank
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class DocumentMetadataModel 
    {
        [JsonProperty("NLFD", Required = Required.Always)]
        public string NLFD { get; set; }
        
        [JsonProperty("PAT_NR", Required = Required.Always)]
        public string PAT_NR { get; set; }
        
        [JsonProperty("AUFN_NR", Required = Required.Always)]
        public string AUFN_NR { get; set; }
        
        [JsonProperty("ABT", Required = Required.Always)]
        public string ABT { get; set; }
        
        [JsonProperty("DNUMMER", Required = Required.Always)]
        public string DNUMMER { get; set; }
        
        [JsonProperty("DOCUMENTCREATIONDATE", Required = Required.Always)]
        public System.DateTime DOCUMENTCREATIONDATE { get; set; }
        
        [JsonProperty("DOCUMENTCREATOR", Required = Required.Always)]
        public string DOCUMENTCREATOR { get; set; }
        
        [JsonProperty("PATIENTARCHIV", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PATIENTARCHIV { get; set; }
        
        [JsonProperty("OBJEKTARCHIV", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OBJEKTARCHIV { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DocumentMetadataModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DocumentMetadataModel>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
