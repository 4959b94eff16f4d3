namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class PagingDTO 
    {
        [Newtonsoft.Json.JsonProperty("currentOffset", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CurrentOffset { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("dataMaxCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? DataMaxCount { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("filteredDataMaxCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? FilteredDataMaxCount { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; } = default!;

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static PagingDTO? FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PagingDTO>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
