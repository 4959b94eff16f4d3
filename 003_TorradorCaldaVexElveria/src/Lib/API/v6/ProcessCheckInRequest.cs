using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class ProcessCheckInRequest 
    {
        [Newtonsoft.Json.JsonProperty("betreff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Betreff { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("externeVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ExterneVorgangsNummer { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("vorgangsArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsArt { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsId { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("vorgangsText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsText { get; set; } = default!;

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static ProcessCheckInRequest? FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessCheckInRequest>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
