using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LeVdpResponse
    {
        [JsonProperty("success", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }

        [JsonProperty("errorMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        [JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("datumBeauftragung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? DatumBeauftragung { get; set; }

        [JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        [JsonProperty("pruefgegenstaende", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Pruefgegenstaende { get; set; }

        [JsonProperty("pruefungOrt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PruefungOrt { get; set; }

        [JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        [JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        public static LeVdpResponse FromJson(string data) => JsonConvert.DeserializeObject<LeVdpResponse>(data, new JsonSerializerSettings());
    }
}
