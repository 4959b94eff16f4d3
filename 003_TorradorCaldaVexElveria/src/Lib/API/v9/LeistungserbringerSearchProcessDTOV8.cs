
namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeistungserbringerSearchProcessDTOV8 
    {
        [Newtonsoft.Json.JsonProperty("abschlussAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AbschlussAm { get; set; }
        
        [Newtonsoft.Json.JsonProperty("aktenzeichen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Aktenzeichen { get; set; }
        
        [Newtonsoft.Json.JsonProperty("arztnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Arztnummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("aufenthaltBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltBis { get; set; }
        
        [Newtonsoft.Json.JsonProperty("aufenthaltVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltVon { get; set; }
        
        [Newtonsoft.Json.JsonProperty("aufnahmenNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AufnahmenNr { get; set; }
        
        [Newtonsoft.Json.JsonProperty("auftragsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Auftragsnummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("bearbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UserMetaDataDTOV8 Bearbeiter { get; set; }
        
        [Newtonsoft.Json.JsonProperty("bearbeitungsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BearbeitungsStatus { get; set; }
        
        [Newtonsoft.Json.JsonProperty("bereich", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Bereich { get; set; }
        
        [Newtonsoft.Json.JsonProperty("betreff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Betreff { get; set; }
        
        [Newtonsoft.Json.JsonProperty("createdat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Createdat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("documentList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PortalFileDTOV8> DocumentList { get; set; }
        
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungKey { get; set; }
        
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("exportiertAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportiertAm { get; set; }
        
        [Newtonsoft.Json.JsonProperty("externeVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("freiText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FreiText { get; set; }
        
        [Newtonsoft.Json.JsonProperty("fristStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LeistungserbringerSearchProcessDTOV8FristStatus? FristStatus { get; set; }
        
        [Newtonsoft.Json.JsonProperty("geburtsdatum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Geburtsdatum { get; set; }
        
        [Newtonsoft.Json.JsonProperty("gesperrtAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? GesperrtAm { get; set; }
        
        [Newtonsoft.Json.JsonProperty("hauptAttributWert", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HauptAttributWert { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("kasseName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("kasseVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseVorgangsNummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("khFallNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhFallNr { get; set; }
        
        [Newtonsoft.Json.JsonProperty("khIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkNummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }
        
        [Newtonsoft.Json.JsonProperty("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kvnr { get; set; }
        
        [Newtonsoft.Json.JsonProperty("leIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LeIkNummer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("leOrganisationsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LeOrganisationsId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("mandantIk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantIk { get; set; }
        
        [Newtonsoft.Json.JsonProperty("mandantName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonProperty("organisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("organisationName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrganisationName { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ort { get; set; }
        
        [Newtonsoft.Json.JsonProperty("plz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Plz { get; set; }
        
        [Newtonsoft.Json.JsonProperty("prozessKzn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProzessKzn { get; set; }
        
        [Newtonsoft.Json.JsonProperty("titel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Titel { get; set; }
        
        [Newtonsoft.Json.JsonProperty("updatedat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Updatedat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ursprung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ursprung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("variableDaten", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyValueDTO> VariableDaten { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsArtTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsArtTyp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsFristEnde", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? VorgangsFristEnde { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsStatus { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsTyp { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorgangsUrsprung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsUrsprung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("vorname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorname { get; set; }
        
        [Newtonsoft.Json.JsonProperty("wiedervorlageBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageBis { get; set; }
        
        [Newtonsoft.Json.JsonProperty("wiedervorlageVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageVon { get; set; }
    }
}
