
namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class CreateAntwortRequestV7
    {
        /// <summary>
        /// 1 = Selbsteintritt; 2 = Einspruch des Vertrauensanwalts ohne Grund; 3 = Einspruch des Vertrauensanwalts mit Grund; 4 = Keine Gutachterbestellung IB; 5 = Keine Gutachterbestellung Gericht
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Ablehnungsgrund { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? AntwortTerminDreiBegruendung { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminDreiDat { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? AntwortTerminEinsBegruendung { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminEinsDat { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? AntwortTerminZweiBegruendung { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminZweiDat { get; set; }

        [Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        [Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("terminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminDreiDat { get; set; }

        [Newtonsoft.Json.JsonProperty("terminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminEinsDat { get; set; }

        [Newtonsoft.Json.JsonProperty("terminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminZweiDat { get; set; }

        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }
}
