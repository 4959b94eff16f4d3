namespace Torrador.CaldaVex.Elveria.Lib.API.v7;

using Newtonsoft.Json;

[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
public class AnsprechpartnerResponseV6
{
    [JsonProperty("email", Required = Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string? Email { get; set; }

    [JsonProperty("fax", Required = Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string? Fax { get; set; }

    [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Id { get; set; }

    [JsonProperty("mandantOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? MandantOrganisationId { get; set; }

    [JsonProperty("name", Required = Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string? Name { get; set; }

    [JsonProperty("teilnehmerOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? TeilnehmerOrganisationId { get; set; }

    [JsonProperty("telefon", Required = Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string? Telefon { get; set; }

    [JsonProperty("vorgangsId", Required = Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string? VorgangsId { get; set; }
}
