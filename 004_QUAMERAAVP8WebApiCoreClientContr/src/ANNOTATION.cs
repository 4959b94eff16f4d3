namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class ANNOTATION : DTOBASEOfNullableLong
    {
        [Newtonsoft.Json.JsonProperty("ALFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ALFD { get; set; }

        [Newtonsoft.Json.JsonProperty("ASLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ASLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("ALAYER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ALAYER { get; set; }

        [Newtonsoft.Json.JsonProperty("AGUELTIGBIS", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AGUELTIGBIS { get; set; }

        [Newtonsoft.Json.JsonProperty("AANNO", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AANNO { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ANNOTATION FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ANNOTATION>(data);
        }
    }
}
