using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class InputStreamResource
    {
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Description { get; set; }

        [JsonProperty("file", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public File? File { get; set; }

        [JsonProperty("filename", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Filename { get; set; }

        [JsonProperty("inputStream", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InputStream? InputStream { get; set; }

        [JsonProperty("open", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Open { get; set; }

        [JsonProperty("readable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Readable { get; set; }

        [JsonProperty("uri", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public URI? Uri { get; set; }

        [JsonProperty("url", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public URL? Url { get; set; }
    }

    public partial class InputStreamResource
    {
        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static InputStreamResource FromJson(string data) => JsonConvert.DeserializeObject<InputStreamResource>(data, new JsonSerializerSettings());
    }
}
