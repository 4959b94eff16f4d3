using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.CodeDom.Compiler;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class HealthDTO
    {
        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Date { get; set; }

        [JsonProperty("responseStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HealthDTOResponseStatus? ResponseStatus { get; set; }
    }

    public partial class HealthDTO
    {
        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static HealthDTO FromJson(string data) => JsonConvert.DeserializeObject<HealthDTO>(data, new JsonSerializerSettings());
    }
}
