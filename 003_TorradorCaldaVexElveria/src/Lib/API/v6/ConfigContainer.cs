using Newtonsoft.Json;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class ConfigContainer
    {
        [JsonProperty("entrys", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<KeyValueProvider>? Entrys { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [JsonProperty("module", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Module { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Name { get; set; }
    }

    public partial class ConfigContainer
    {
        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static ConfigContainer?  FromJson(string data) => JsonConvert.DeserializeObject<ConfigContainer?> (data, new JsonSerializerSettings());
    }
}
