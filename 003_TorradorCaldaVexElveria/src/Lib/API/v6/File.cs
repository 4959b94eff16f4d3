using Newtonsoft.Json;
using System.CodeDom.Compiler;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class File
    {
        [JsonProperty("absolute", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Absolute { get; set; }

        [JsonProperty("absoluteFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public File? AbsoluteFile { get; set; }

        [JsonProperty("absolutePath", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? AbsolutePath { get; set; }

        [JsonProperty("canonicalFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public File? CanonicalFile { get; set; }

        [JsonProperty("canonicalPath", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? CanonicalPath { get; set; }

        [JsonProperty("directory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Directory { get; set; }

        [JsonProperty("file", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? File1 { get; set; }

        [JsonProperty("freeSpace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? FreeSpace { get; set; }

        [JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Hidden { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Name { get; set; }

        [JsonProperty("parent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Parent { get; set; }

        [JsonProperty("parentFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public File? ParentFile { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Path { get; set; }

        [JsonProperty("totalSpace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalSpace { get; set; }

        [JsonProperty("usableSpace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? UsableSpace { get; set; }
    }

    public partial class File
    {
        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static File FromJson(string data) => JsonConvert.DeserializeObject<File>(data, new JsonSerializerSettings());
    }
}
