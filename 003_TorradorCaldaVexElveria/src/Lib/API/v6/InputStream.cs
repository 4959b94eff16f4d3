using Newtonsoft.Json;
using System.CodeDom.Compiler;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class InputStream
    {
    }

    public partial class InputStream
    {
        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static InputStream FromJson(string data) => JsonConvert.DeserializeObject<InputStream>(data, new JsonSerializerSettings());
    }
}
