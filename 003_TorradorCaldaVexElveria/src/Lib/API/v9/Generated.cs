namespace Torrador.CaldaVex.Elveria.Lib.API.v9 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EmitProcessGetResponseV9 {
        [Newtonsoft.Json.JsonPropertyAttribute("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.AnsprechpartnerResponseV9 AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.FragenListResponseV9 FragenData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gutachterData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.GutachterResponseV9 GutachterData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.LeistungserbringerProcessResponseV9 LeistungserbringerProcessData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("emitData", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.EmitResponseV9 EmitData { get; set; } = new Torrador.CaldaVex.Elveria.Lib.API.v9.EmitResponseV9();

    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EmitResponseV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("beurteilung", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Beurteilung { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("datumEmit", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset DatumEmit { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("datumPruefung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? DatumPruefung { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pruefungOrt", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string PruefungOrt { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sachverhalt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sachverhalt { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EmitResponseV8 {
        [Newtonsoft.Json.JsonPropertyAttribute("beurteilung", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Beurteilung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("datumEmit", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset DatumEmit { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("datumPruefung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? DatumPruefung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pruefungOrt", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string PruefungOrt { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("sachverhalt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sachverhalt { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EmitResponseV9 {
        [Newtonsoft.Json.JsonPropertyAttribute("beurteilung", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Beurteilung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("datumEmit", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset DatumEmit { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("datumPruefung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? DatumPruefung { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pruefungOrt", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string PruefungOrt { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("sachverhalt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sachverhalt { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EpgProcessGetResponseV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.AnsprechpartnerResponseV7 AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("documentRequestData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.DocumentRequestListResponseV7 DocumentRequestData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.FragenListResponseV7 FragenData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.LeistungserbringerProcessResponseV7 LeistungserbringerProcessData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vdpData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.VdpListResponseV7 VdpData { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EpgProcessGetResponseV8 {
        [Newtonsoft.Json.JsonPropertyAttribute("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.AnsprechpartnerResponseV8 AnsprechpartnerData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("documentRequestData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.DocumentRequestListResponseV8 DocumentRequestData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.FragenListResponseV8 FragenData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.LeistungserbringerProcessResponseV8 LeistungserbringerProcessData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vdpData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.VdpListResponseV8 VdpData { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EpgProcessGetResponseV9 {
        [Newtonsoft.Json.JsonPropertyAttribute("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.AnsprechpartnerResponseV9 AnsprechpartnerData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("documentRequestData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.DocumentRequestListResponseV9 DocumentRequestData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.FragenListResponseV9 FragenData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.LeistungserbringerProcessResponseV9 LeistungserbringerProcessData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("vdpData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v9.VdpListResponseV9 VdpData { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventDataResponseV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("context", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Context { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? EventDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v9.EventInfoDataV7> EventInfoData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("loginname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Loginname { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("principalId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrincipalId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("referenceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReferenceId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventDataResponseV8 {
        [Newtonsoft.Json.JsonPropertyAttribute("context", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Context { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? EventDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v9.EventInfoDataV8> EventInfoData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("loginname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Loginname { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("principalId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrincipalId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("referenceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReferenceId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventDataResponseV9 {
        [Newtonsoft.Json.JsonPropertyAttribute("context", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Context { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? EventDat { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v9.EventInfoDataV9> EventInfoData { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("loginname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Loginname { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("principalId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrincipalId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("referenceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReferenceId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventDataSearchResponseV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("eventDataListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v9.EventDataResponseV7> EventDataListe { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventDataSearchResponseV8 {
        [Newtonsoft.Json.JsonPropertyAttribute("eventDataListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v9.EventDataResponseV8> EventDataListe { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventDataSearchResponseV9 {
        [Newtonsoft.Json.JsonPropertyAttribute("eventDataListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v9.EventDataResponseV9> EventDataListe { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventInfoDataV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EventInfoKey { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EventInfoValue { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventInfoDataV8 {
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EventInfoKey { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EventInfoValue { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EventInfoDataV9 {
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EventInfoKey { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EventInfoValue { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
