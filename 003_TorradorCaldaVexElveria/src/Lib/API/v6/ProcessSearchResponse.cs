using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
    {
    /// <summary>
    /// Response Objekt, das die zuvor gesuchten Vorgänge enthält
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class ProcessSearchResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("pageInformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }

        [JsonProperty("vorgangsListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ProcessResponse> VorgangsListe { get; set; }


        public string ToJson() {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }

        public static ProcessSearchResponse FromJson(string data) {
            return JsonConvert.DeserializeObject<ProcessSearchResponse>(data, new JsonSerializerSettings());
        }
    }
}
