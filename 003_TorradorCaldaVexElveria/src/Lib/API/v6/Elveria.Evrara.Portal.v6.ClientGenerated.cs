
namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    #pragma warning disable 108 // Member hides inherited member (done on purpose)
    #pragma warning disable 114 // Member hides inherited member (done on purpose)
    #pragma warning disable 472 // Expression is always 'false'/'true' because value of type is out of range of type (IConvertible implementation)
    #pragma warning disable 1591 // Missing XML comment for publicly visible type or member
    #pragma warning disable 1573 // Parameter has no matching param tag in the XML comment
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.5.0 (NJsonSchema v10.6.6.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class GutachterDTO
    {
        /// <summary>Die eindeutige Id (UUID,GUID) des Objektes (Gutachter)</summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) eines Mandanten (Krankenkasse)</summary>
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        /// <summary>Der Name des Gutachters.</summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Name { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) einer Organisation (Krankenhaus)</summary>
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        /// <summary>Vorgangsnummer -NVR-. 
        /// Eineindeutiger Bezeichner eines Vorgangs im EVRARA-Portal</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
        
        /// <summary>Der Vorname des Gutachters.</summary>
        [Newtonsoft.Json.JsonProperty("vorname", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Vorname { get; set; }    
    }
    
    /// <summary>Antwort - Emit - API</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class AntwortResponse
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminZweiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("terminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("terminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("terminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminZweiDat { get; set; }
        
        /// <summary>Vorgangsnummer -NVR-. 
        /// Eineindeutiger Bezeichner eines Vorgangs im EVRARA-Portal</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class AntwortUpdateRequest
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminZweiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("terminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("terminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("terminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TerminZweiDat { get; set; }
        
        /// <summary>Vorgangsnummer -NVR-. 
        /// Eineindeutiger Bezeichner eines Vorgangs im EVRARA-Portal</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class EmitProcessGetResponse
    {
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
        
        [Newtonsoft.Json.JsonProperty("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FragenListResponse FragenData { get; set; }
        
        [Newtonsoft.Json.JsonProperty("gutachterData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GutachterResponse GutachterData { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponse LeistungserbringerProcessData { get; set; }
        
        [Newtonsoft.Json.JsonProperty("emitData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public EmitResponse EmitData { get; set; } = new EmitResponse();    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class FragenListResponse
    {
        [Newtonsoft.Json.JsonProperty("fragenListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<FrageDTO> FragenListe { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }    
    }
    
    /// <summary>Create - Request für das Anlegen von Antworten</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class CreateAntwortRequest
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminDreiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminEinsDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AntwortTerminZweiDat { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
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
    
    /// <summary>Begehungsfall Model</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class BegehungsfallDTO
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Antwort { get; set; }
        
        /// <summary>Fachabteilungsschlüssel gemäß §301 / Nutzungsvereinbarung</summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungKey { get; set; }
        
        /// <summary>Klartext des Fachabteilungsschlüssel</summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) des Objektes</summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>IK-Nummer der Krankenkasse die die Rechnung gestellt hat.</summary>
        [Newtonsoft.Json.JsonProperty("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }
        
        /// <summary>IKZ-Nummer des Krankenhauses</summary>
        [Newtonsoft.Json.JsonProperty("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }
        
        /// <summary>Standortnummer gemäß §301 / Nutzungsvereinbarung</summary>
        [Newtonsoft.Json.JsonProperty("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }
        
        /// <summary>Krankenversichertennummer (10-stellig, AlphaNumerisch)</summary>
        [Newtonsoft.Json.JsonProperty("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kvnr { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) eines Mandanten (Krankenkasse)</summary>
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) einer Organisation (Krankenhaus)</summary>
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        /// <summary>Vorgangsnummer -NVR-. 
        /// Eineindeutiger Bezeichner eines Vorgangs im EVRARA-Portal</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
        
        /// <summary>Interne Datenträgernummer des Krankenhauses</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorgangsnummer { get; set; }    
    }
    
    /// <summary>Update - Request für das Update eines Begehungsfalles (nicht Liste)</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class BegehungsfallUpdateRequest
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }
        
        [Newtonsoft.Json.JsonProperty("antwort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Antwort { get; set; }
        
        /// <summary>Fachabteilungsschlüssel gemäß §301 / Nutzungsvereinbarung</summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string EntlassendeFachabteilungKey { get; set; }
        
        /// <summary>Klartext des Fachabteilungsschlüssel</summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) des Objektes</summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>IK-Nummer der Krankenkasse die die Rechnung gestellt hat.</summary>
        [Newtonsoft.Json.JsonProperty("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }
        
        /// <summary>IKZ-Nummer des Krankenhauses</summary>
        [Newtonsoft.Json.JsonProperty("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }
        
        /// <summary>Standortnummer gemäß §301 / Nutzungsvereinbarung</summary>
        [Newtonsoft.Json.JsonProperty("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }
        
        /// <summary>Krankenversichertennummer (10-stellig, AlphaNumerisch)</summary>
        [Newtonsoft.Json.JsonProperty("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kvnr { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) eines Mandanten (Krankenkasse)</summary>
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        /// <summary>Die eindeutige Id (UUID,GUID) einer Organisation (Krankenhaus)</summary>
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        /// <summary>Vorgangsnummer -NVR-. 
        /// Eineindeutiger Bezeichner eines Vorgangs im EVRARA-Portal</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
        
        /// <summary>Interne Datenträgernummer des Krankenhauses</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorgangsnummer { get; set; }    
    }
    
    /// <summary>Search - Response - API für eine Begehung</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class BegehungsfallSearchResponse
    {
        [Newtonsoft.Json.JsonProperty("begehungsfallListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BegehungsfallDTO> BegehungsfallListe { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }    
    }
    
    /// <summary>Get - Response - API für das Holen von Begehungen ohne Paging</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class BegehungsfallResponse
    {
        [Newtonsoft.Json.JsonProperty("begehungsfallListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BegehungsfallDTO> BegehungsfallListe { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }    
    }
    
    /// <summary>Update - Request für das Update einer Begehungliste</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.10.0 (NJsonSchema v10.6.10.0 (Newtonsoft.Json v12.0.0.0))")]
    public partial class BegehungsfallListeUpdateRequest
    {
        /// <summary>Die eindeutige Id (UUID,GUID) des Obejktes</summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        /// <summary>Vorgangsnummer -NVR-. 
        /// Eineindeutiger Bezeichner eines Vorgangs im EVRARA-Portal</summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("begehungsfallDatenListe", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<BegehungsfallDatenDTO> BegehungsfallDatenListe { get; set; } = new System.Collections.ObjectModel.Collection<BegehungsfallDatenDTO>();    
    }
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 108
