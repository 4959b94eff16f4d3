namespace Torrador.CaldaVex.Elveria.Lib.API.v7{
	using System = global::System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class LeistungserbringerProcessResponseV7 
	{
	
		[Newtonsoft.Json.JsonPropertyAttribute("abschlussAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> AbschlussAm { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aktenzeichen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Aktenzeichen { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("arztnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Arztnummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aufenthaltBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> AufenthaltBis { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aufenthaltVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> AufenthaltVon { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aufnahmenNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string AufnahmenNr { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("auftragsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Auftragsnummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("bearbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public UserMetaDataDTOV7 Bearbeiter { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("bearbeitungsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BearbeitungsStatus { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("bereich", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Bereich { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("betreff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Betreff { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("createdat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> Createdat { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("documentList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<PortalFileDTOV7> DocumentList { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EntlassendeFachabteilungKey { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EntlassendeFachabteilungName { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("exportiertAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> ExportiertAm { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("externeVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ExterneVorgangsNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("freiText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string FreiText { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("fristStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public System.Nullable<LeistungserbringerProcessResponseV7FristStatus> FristStatus { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("geburtsdatum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> Geburtsdatum { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("gesperrtAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> GesperrtAm { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("hauptAttributWert", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string HauptAttributWert { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Id { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KasseIkNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kasseName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KasseName { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kasseVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KasseVorgangsNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khFallNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhFallNr { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhIkNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhIkzAbrechnungsfall { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhStandortnummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Kvnr { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("leIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LeIkNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("leOrganisationsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LeOrganisationsId { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("mandantIk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MandantIk { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("mandantName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MandantName { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("organisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string OrganisationId { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("organisationName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string OrganisationName { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("ort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Ort { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("plz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Plz { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("prozessKzn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ProzessKzn { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("titel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Titel { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("updatedat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> Updatedat { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("ursprung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Ursprung { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("variableDaten", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<KeyValueDTO> VariableDaten { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsArt { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsArtTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsArtTyp { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsFristEnde", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> VorgangsFristEnde { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsId { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsStatus { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsText { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsTyp { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsUrsprung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsUrsprung { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Vorname { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> WiedervorlageBis { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> WiedervorlageVon { get; set; }
	
	}
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class LeistungserbringerProcessSearchResponseV5 
	{
	
		[Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Id { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PagingDTO PageInformation { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<LeistungserberingerSearchProcessDTOV5> VorgangsListe { get; set; }
	
	}
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class LeistungserbringerProcessSearchResponseV6 
	{
	
		[Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Id { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PagingDTO PageInformation { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<LeistungserberingerSearchProcessDTOV6> VorgangsListe { get; set; }
	
	}
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class LeistungserbringerProcessSearchResponseV7 
	{
	
		[Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Id { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PagingDTO PageInformation { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<LeistungserberingerSearchProcessDTOV7> VorgangsListe { get; set; }
	
	}
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class LeistungserbringerProcessUpdateRequestV5 
	{
	
		[Newtonsoft.Json.JsonPropertyAttribute("aktenzeichen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Aktenzeichen { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("arztnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Arztnummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aufenthaltBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> AufenthaltBis { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aufenthaltVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> AufenthaltVon { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("aufnahmenNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string AufnahmenNr { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("auftragsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Auftragsnummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("bearbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public UserMetaDataDTOV5 Bearbeiter { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("bearbeitungsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BearbeitungsStatus { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("bereich", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Bereich { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("betreff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Betreff { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EntlassendeFachabteilungKey { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EntlassendeFachabteilungName { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("externeVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ExterneVorgangsNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("freiText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string FreiText { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("geburtsdatum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> Geburtsdatum { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("gesperrtAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> GesperrtAm { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Id { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KasseIkNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kasseName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KasseName { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kasseVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KasseVorgangsNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khFallNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhFallNr { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhIkNummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhIkzAbrechnungsfall { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KhStandortnummer { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Kvnr { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("ort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Ort { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("plz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Plz { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("titel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Titel { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("variableDaten", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<KeyValueDTO> VariableDaten { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsArt", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
		public string VorgangsArt { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsArtTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsArtTyp { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsFristEnde", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> VorgangsFristEnde { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsId { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsStatus", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
		public string VorgangsStatus { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorgangsText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VorgangsText { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("vorname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Vorname { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> WiedervorlageBis { get; set; }
	
		[Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> WiedervorlageVon { get; set; }
	
	}
}
