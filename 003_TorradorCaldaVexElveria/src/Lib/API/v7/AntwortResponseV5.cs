namespace Torrador.CaldaVex.Elveria.Lib.API.v7;

using Newtonsoft.Json;

[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
public class AntwortResponseV5
{
    [JsonProperty("ablehnungsgrund", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Ablehnungsgrund { get; set; }

    [JsonProperty("antwortTerminDreiBegruendung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? AntwortTerminDreiBegruendung { get; set; }

    [JsonProperty("antwortTerminDreiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset? AntwortTerminDreiDat { get; set; }

    [JsonProperty("antwortTerminEinsBegruendung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? AntwortTerminEinsBegruendung { get; set; }

    [JsonProperty("antwortTerminEinsDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset? AntwortTerminEinsDat { get; set; }

    [JsonProperty("antwortTerminZweiBegruendung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? AntwortTerminZweiBegruendung { get; set; }

    [JsonProperty("antwortTerminZweiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset? AntwortTerminZweiDat { get; set; }

    [JsonProperty("ergebnisTerminDrei", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ErgebnisTerminDrei { get; set; }

    [JsonProperty("ergebnisTerminEins", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ErgebnisTerminEins { get; set; }

    [JsonProperty("ergebnisTerminZwei", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ErgebnisTerminZwei { get; set; }

    [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Id { get; set; }

    [JsonProperty("mandantOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? MandantOrganisationId { get; set; }

    [JsonProperty("teilnehmerOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? TeilnehmerOrganisationId { get; set; }

    [JsonProperty("terminDreiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset? TerminDreiDat { get; set; }

    [JsonProperty("terminEinsDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset? TerminEinsDat { get; set; }

    [JsonProperty("terminZweiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset? TerminZweiDat { get; set; }

    [JsonProperty("vorgangsId", Required = Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string? VorgangsId { get; set; }

}
