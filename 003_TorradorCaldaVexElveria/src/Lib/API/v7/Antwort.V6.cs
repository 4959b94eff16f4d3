namespace Torrador.CaldaVex.Elveria.Lib.API.v7 {
    using System = global::System;
    
    /// <summary>
    /// Anfrage für das Aktualisieren einer Antwort
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AntwortUpdateRequestV6 {
        
        [Newtonsoft.Json.JsonPropertyAttribute("ablehnungsgrund", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwortTerminDreiBegruendung", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwortTerminDreiDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> AntwortTerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwortTerminEinsBegruendung", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwortTerminEinsDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> AntwortTerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwortTerminZweiBegruendung", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwortTerminZweiDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> AntwortTerminZweiDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ergebnisTerminDrei", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> ErgebnisTerminDrei { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ergebnisTerminEins", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> ErgebnisTerminEins { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ergebnisTerminZwei", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> ErgebnisTerminZwei { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("terminDreiDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> TerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("terminEinsDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> TerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("terminZweiDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> TerminZweiDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }
}
