using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
#pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class TreeItem 
    {
        [JsonProperty("Id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.Obsolete]
        public string Id { get; set; }
        
        [JsonProperty("OLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        [JsonProperty("NLFD", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NLFD { get; set; }
        
        [JsonProperty("VTID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VTID { get; set; }
        
        [JsonProperty("NodeId", Required = Required.Always)]
        public int NodeId { get; set; }
        
        [JsonProperty("NodeIdParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NodeIdParent { get; set; }
        
        [JsonProperty("Text", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }
        
        [JsonProperty("ItemType", Required = Required.Always)]
        public TreeItemType ItemType { get; set; }
        
        [JsonProperty("spriteCssClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SpriteCssClass { get; set; }
        
        [JsonProperty("Child", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TreeItem> Child { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TreeItem FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TreeItem>(data);
        }
    
    }

#pragma warning restore  // Restore warnings
}
