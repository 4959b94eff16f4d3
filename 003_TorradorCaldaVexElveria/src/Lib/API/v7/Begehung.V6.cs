namespace Torrador.CaldaVex.Elveria.Lib.API.v7 {
    using System = global::System;
    
    /// <summary>
    /// Datenmodell für das Bestätigen einer Begehung via Rest API
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class BegehungResponseV6 {
        
        [Newtonsoft.Json.JsonPropertyAttribute("datumDerAnkuendigung", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset DatumDerAnkuendigung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("rueckmeldungBis", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> RueckmeldungBis { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("terminDreiDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> TerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("terminEinsDat", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset TerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("terminZweiDat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> TerminZweiDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }
}
