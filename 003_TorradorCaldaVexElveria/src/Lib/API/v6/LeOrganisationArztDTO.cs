namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeOrganisationArztDTO 
    {
        [Newtonsoft.Json.JsonProperty("arztnummer", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Arztnummer { get; set; }

        [Newtonsoft.Json.JsonProperty("erstelltAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? ErstelltAm { get; set; }

        [Newtonsoft.Json.JsonProperty("erstelltVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ErstelltVon { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static LeOrganisationArztDTO? FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LeOrganisationArztDTO>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
