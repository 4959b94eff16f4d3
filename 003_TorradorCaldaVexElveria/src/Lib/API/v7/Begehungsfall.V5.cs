namespace Torrador.CaldaVex.Elveria.Lib.API.v7 {
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class BegehungsfallDTOV5 {
        
        [Newtonsoft.Json.JsonPropertyAttribute("ablehnungsgrund", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("antwort", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Antwort { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungKey", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungKey { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("kasseIkNummer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("khIkzAbrechnungsfall", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("khStandortnummer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("kvnr", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kvnr { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsnummer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorgangsnummer { get; set; }
    }
}
