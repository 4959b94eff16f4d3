using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    #pragma warning disable 8073
	#pragma warning disable 3016
	#pragma warning disable 8603
	#pragma warning disable 8604
	#pragma warning disable 8625

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class LeistungserberingerSearchProcessDTOV6 
    {
        [JsonProperty("abschlussAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AbschlussAm { get; set; }
    
        [JsonProperty("aktenzeichen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Aktenzeichen { get; set; }
        
        [JsonProperty("arztnummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Arztnummer { get; set; }
    
        [JsonProperty("aufenthaltBis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltBis { get; set; }
    
        [JsonProperty("aufenthaltVon", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltVon { get; set; }
    
        [JsonProperty("aufnahmenNr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AufnahmenNr { get; set; }
    
        [JsonProperty("auftragsnummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Auftragsnummer { get; set; }
        
        [JsonProperty("bearbeiter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UserMetaDataDTOV6 Bearbeiter { get; set; }
    
        [JsonProperty("bearbeitungsStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BearbeitungsStatus { get; set; }
    
        [JsonProperty("bereich", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Bereich { get; set; }
    
        [JsonProperty("betreff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Betreff { get; set; }
        
        [JsonProperty("createdat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? Createdat { get; set; }
        
        [JsonProperty("documentList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PortalFileDTOV6> DocumentList { get; set; }
    
        [JsonProperty("entlassendeFachabteilungKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungKey { get; set; }
    
        [JsonProperty("entlassendeFachabteilungName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }
    
        [JsonProperty("exportiertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportiertAm { get; set; }
    
        [JsonProperty("externeVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }
    
        [JsonProperty("freiText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FreiText { get; set; }
        
        [JsonProperty("fristStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public LeistungserberingerSearchProcessDTOV6FristStatus? FristStatus { get; set; }
        
        [JsonProperty("geburtsdatum", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? Geburtsdatum { get; set; }
    
        [JsonProperty("gesperrtAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? GesperrtAm { get; set; }
    
        [JsonProperty("hauptAttributWert", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HauptAttributWert { get; set; }
    
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    
        [JsonProperty("kasseIkNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }
    
        [JsonProperty("kasseName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KasseName { get; set; }
    
        [JsonProperty("kasseVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KasseVorgangsNummer { get; set; }
    
        [JsonProperty("khFallNr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhFallNr { get; set; }
    
        [JsonProperty("khIkNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhIkNummer { get; set; }
    
        [JsonProperty("khIkzAbrechnungsfall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }
    
        [JsonProperty("khStandortnummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }
    
        [JsonProperty("kvnr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Kvnr { get; set; }
    
        [JsonProperty("leIkNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LeIkNummer { get; set; }
    
        [JsonProperty("leOrganisationsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LeOrganisationsId { get; set; }
    
        [JsonProperty("mandantIk", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MandantIk { get; set; }
    
        [JsonProperty("mandantName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MandantName { get; set; }
    
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [JsonProperty("organisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrganisationId { get; set; }
        
        [JsonProperty("organisationName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrganisationName { get; set; }
        
        [JsonProperty("ort", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ort { get; set; }
       
        [JsonProperty("plz", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Plz { get; set; }
    
        [JsonProperty("prozessKzn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProzessKzn { get; set; }
    
        [JsonProperty("titel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Titel { get; set; }
    
        [JsonProperty("updatedat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? Updatedat { get; set; }
    
        [JsonProperty("ursprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ursprung { get; set; }
    
        [JsonProperty("variableDaten", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyValueDTO> VariableDaten { get; set; }
    
        [JsonProperty("vorgangsArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }
        
        [JsonProperty("vorgangsArtTyp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArtTyp { get; set; }
        
        [JsonProperty("vorgangsFristEnde", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? VorgangsFristEnde { get; set; }
        
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }
        
        [JsonProperty("vorgangsStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsStatus { get; set; }
       
        [JsonProperty("vorgangsText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }
       
        [JsonProperty("vorgangsTyp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsTyp { get; set; }
    
        [JsonProperty("vorgangsUrsprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsUrsprung { get; set; }
    
        [JsonProperty("vorname", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Vorname { get; set; }
    
        [JsonProperty("wiedervorlageBis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageBis { get; set; }
    
        [JsonProperty("wiedervorlageVon", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageVon { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class LeistungserberingerSearchProcessDTOV7 
    {
        [JsonProperty("abschlussAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AbschlussAm { get; set; }
        
        [JsonProperty("aktenzeichen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Aktenzeichen { get; set; }
        
        [JsonProperty("arztnummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Arztnummer { get; set; }
    
        [JsonProperty("aufenthaltBis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltBis { get; set; }
    
        [JsonProperty("aufenthaltVon", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltVon { get; set; }
    
        [JsonProperty("aufnahmenNr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AufnahmenNr { get; set; }
    
        [JsonProperty("auftragsnummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Auftragsnummer { get; set; }
    
        [JsonProperty("bearbeiter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UserMetaDataDTOV7 Bearbeiter { get; set; }
    
        [JsonProperty("bearbeitungsStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BearbeitungsStatus { get; set; }
    
        [JsonProperty("bereich", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Bereich { get; set; }
    
        [JsonProperty("betreff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Betreff { get; set; }
    
        [JsonProperty("createdat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? Createdat { get; set; }
    
        [JsonProperty("documentList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PortalFileDTOV7> DocumentList { get; set; }
    
        [JsonProperty("entlassendeFachabteilungKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungKey { get; set; }
    
        [JsonProperty("entlassendeFachabteilungName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }
    
        [JsonProperty("exportiertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportiertAm { get; set; }
    
        [JsonProperty("externeVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }
    
        [JsonProperty("freiText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FreiText { get; set; }
    
        [JsonProperty("fristStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public LeistungserberingerSearchProcessDTOV7FristStatus? FristStatus { get; set; }
    
        [JsonProperty("geburtsdatum", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? Geburtsdatum { get; set; }
    
        [JsonProperty("gesperrtAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? GesperrtAm { get; set; }
    
        [JsonProperty("hauptAttributWert", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HauptAttributWert { get; set; }
    
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    
        [JsonProperty("kasseIkNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }
    
        [JsonProperty("kasseName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KasseName { get; set; }
    
        [JsonProperty("kasseVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KasseVorgangsNummer { get; set; }
    
        [JsonProperty("khFallNr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhFallNr { get; set; }
    
        [JsonProperty("khIkNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhIkNummer { get; set; }
    
        [JsonProperty("khIkzAbrechnungsfall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }
    
        [JsonProperty("khStandortnummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }
    
        [JsonProperty("kvnr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Kvnr { get; set; }
    
        [JsonProperty("leIkNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LeIkNummer { get; set; }
    
        [JsonProperty("leOrganisationsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LeOrganisationsId { get; set; }
    
        [JsonProperty("mandantIk", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MandantIk { get; set; }
    
        [JsonProperty("mandantName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MandantName { get; set; }
    
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [JsonProperty("organisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrganisationId { get; set; }
    
        [JsonProperty("organisationName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrganisationName { get; set; }
    
        [JsonProperty("ort", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ort { get; set; }
    
        [JsonProperty("plz", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Plz { get; set; }
    
        [JsonProperty("prozessKzn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProzessKzn { get; set; }
    
        [JsonProperty("titel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Titel { get; set; }
    
        [JsonProperty("updatedat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? Updatedat { get; set; }
    
        [JsonProperty("ursprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ursprung { get; set; }
    
        [JsonProperty("variableDaten", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyValueDTO> VariableDaten { get; set; }
    
        [JsonProperty("vorgangsArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }
    
        [JsonProperty("vorgangsArtTyp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsArtTyp { get; set; }
    
        [JsonProperty("vorgangsFristEnde", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? VorgangsFristEnde { get; set; }
    
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }
    
        [JsonProperty("vorgangsStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsStatus { get; set; }
    
        [JsonProperty("vorgangsText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }
    
        [JsonProperty("vorgangsTyp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsTyp { get; set; }
    
        [JsonProperty("vorgangsUrsprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsUrsprung { get; set; }
    
        [JsonProperty("vorname", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Vorname { get; set; }
    
        [JsonProperty("wiedervorlageBis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageBis { get; set; }
    
        [JsonProperty("wiedervorlageVon", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageVon { get; set; }
    
    }

}
