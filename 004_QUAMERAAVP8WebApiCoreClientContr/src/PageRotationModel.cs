using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PageRotationModel 
    {
        [JsonProperty("SLFD", Required = Required.Always)]
        public string SLFD { get; set; }
        
        [JsonProperty("Rotation", Required = Required.Always)]
        public int Rotation { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PageRotationModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PageRotationModel>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
