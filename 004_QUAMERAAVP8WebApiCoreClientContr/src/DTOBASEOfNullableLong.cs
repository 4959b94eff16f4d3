namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class DTOBASEOfNullableLong
    {
        [Newtonsoft.Json.JsonProperty("USERCREATE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string USERCREATE { get; set; }

        [Newtonsoft.Json.JsonProperty("USERCHANGE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string USERCHANGE { get; set; }

        [Newtonsoft.Json.JsonProperty("DATECREATE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DATECREATE { get; set; }

        [Newtonsoft.Json.JsonProperty("DATECHANGE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DATECHANGE { get; set; }

        [Newtonsoft.Json.JsonProperty("ACOUNTER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? ACOUNTER { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DTOBASEOfNullableLong FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DTOBASEOfNullableLong>(data);
        }
    }
}
