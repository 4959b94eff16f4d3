// Wire types of the version 9 portal API that the v9 client and its mapper use but that were
// not part of the generated files: copied from their v7 twins where one exists (renamed to V9),
// otherwise written from the mapper's use of them. The V7/V8 schema names that the V7/V8 classes
// of this namespace refer to take the shape of their V9 successor.
namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public partial class AnforderungProcessGetResponseV9 
    {
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV9 AnsprechpartnerData { get; set; }

        /// <summary>
        /// Das Ergebnis für die DocumentRequestData.
        /// </summary>
        /// <example>
        /// {"documentRequestList":null,"total":0}
        /// </example>
        [Newtonsoft.Json.JsonProperty("documentRequestData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DocumentRequestListResponseV9 DocumentRequestData { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9 LeistungserbringerProcessData { get; set; }
    }

    public class AnsprechpartnerResponseV9
    {
        [JsonProperty("email", Required = Required.Default)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string? Email { get; set; }

        [JsonProperty("fax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Fax { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [JsonProperty("mandantOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? MandantOrganisationId { get; set; }

        [JsonProperty("name", Required = Required.Default)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string? Name { get; set; }

        [JsonProperty("teilnehmerOrganisationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? TeilnehmerOrganisationId { get; set; }

        [JsonProperty("telefon", Required = Required.Default)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string? Telefon { get; set; }

        [JsonProperty("vorgangsId", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string? VorgangsId { get; set; }
    }

    public partial class BegehungsfallResponseV9
    {
        /// <summary>
        /// Liste der Vorgänge.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("begehungsfallListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BegehungsfallDTOV9> BegehungsfallListe { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
    }

    public partial class BegehungsfallSearchResponseV9
    {
        /// <summary>
        /// Liste der Vorgänge.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("begehungsfallListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BegehungsfallDTOV9> BegehungsfallListe { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Informationen bezüglich des Pagings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }

    }

    public partial class BegehungsfallUpdateRequestV9
    {
        [Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        /// <summary>
        /// Dokumente dürfen angefordert werden.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("antwort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Antwort { get; set; }

        /// <summary>
        /// Eindeutiger Schlüssel der entlassenden Fachabteilung.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string EntlassendeFachabteilungKey { get; set; }

        /// <summary>
        /// Name der entlassenden Fachabteilung.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EntlassendeFachabteilungName { get; set; }

        /// <summary>
        /// Eindeutiger Identifizer für die Begutachtungsdaten.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// IK-Nummer der Kasse.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KasseIkNummer { get; set; }

        /// <summary>
        /// IKZ des Abrechnungsfalll im Krankenhaus.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhIkzAbrechnungsfall { get; set; }

        /// <summary>
        /// Standortnummer des Krankenhauses.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KhStandortnummer { get; set; }

        /// <summary>
        /// Krankenversichertennummer des Patienten
        /// </summary>
        [Newtonsoft.Json.JsonProperty("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kvnr { get; set; }

        /// <summary>
        /// OrganisationsId des im Mandant angemeldeten Mitarbeiters.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        /// <summary>
        /// OrganisationsId einer Organisation auf die zugegriffen wird.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// Eindeutige Id des Vorgangs im EVRARA.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }

        /// <summary>
        /// Vorgansnummer.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vorgangsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorgangsnummer { get; set; }

    }

    public partial class HealthDTO
    {
        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Date { get; set; }

        [JsonProperty("responseStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HealthDTOResponseStatus? ResponseStatus { get; set; }
    }

       public class KeyValueDTO 
       {
           [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
           public string Id { get; set; }

           [Newtonsoft.Json.JsonProperty("key", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
           public string Key { get; set; }

           [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
           public string Value { get; set; }

       }

    public class LicenseUploadResponseDTOV9 
    {
        [Newtonsoft.Json.JsonProperty("ablaufdatum", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public System.DateTimeOffset Ablaufdatum { get; set; }

        [Newtonsoft.Json.JsonProperty("adminEMailAdresse", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(2147483647, MinimumLength=1)]
        public string AdminEMailAdresse { get; set; }

        [Newtonsoft.Json.JsonProperty("apiClientId", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string ApiClientId { get; set; }

        [Newtonsoft.Json.JsonProperty("apiClientSecret", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string ApiClientSecret { get; set; }

        [Newtonsoft.Json.JsonProperty("erneuerungsFrist", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public System.DateTimeOffset ErneuerungsFrist { get; set; }

        [Newtonsoft.Json.JsonProperty("erstelltAm", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public System.DateTimeOffset ErstelltAm { get; set; }

        [Newtonsoft.Json.JsonProperty("hauptAttributWert", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string HauptAttributWert { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("licenseData", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string LicenseData { get; set; }

        [Newtonsoft.Json.JsonProperty("lizenzGegenstand", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string LizenzGegenstand { get; set; }

        [Newtonsoft.Json.JsonProperty("lizenzNehmer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LizenzNehmer { get; set; }

        [Newtonsoft.Json.JsonProperty("md5Checksumme", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string Md5Checksumme { get; set; }
    }

    public class OrganisationSearchResponseV9
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("organisationsDatenListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrganisationDataDTOV9> OrganisationsDatenListe { get; set; }

        [JsonProperty("pageInformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    public class PagingDTO
    {
        /// <summary>
        /// Offset im gesamten Datensatz
        /// </summary>
        [JsonProperty("currentOffset", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? CurrentOffset { get; set; }

        /// <summary>
        /// Vollständige Anzahl des Datensatzes
        /// </summary>
        [JsonProperty("dataMaxCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? DataMaxCount { get; set; }

        /// <summary>
        /// Gefilterter Datensatz
        /// </summary>
        [JsonProperty("filteredDataMaxCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? FilteredDataMaxCount { get; set; }

        /// <summary>
        /// Id des EVRARA-Aufrufs
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

    }

    public class StandortContextDataDTOV9
    {
        [Newtonsoft.Json.JsonProperty("attributeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AttributeValue { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("context", Required = Newtonsoft.Json.Required.Always)]
        public string Context { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("group", Required = Newtonsoft.Json.Required.Always)]
        public string Group { get; set; }

        [Newtonsoft.Json.JsonProperty("hausnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Hausnummer { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("land", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Land { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("ort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ort { get; set; }

        [Newtonsoft.Json.JsonProperty("plz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Plz { get; set; }

        [Newtonsoft.Json.JsonProperty("strasse", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Strasse { get; set; }

    }

    public class StrpruefungProcessCreateRequestV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessCreateData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public LeistungserbringerProcessCreateRequestV9 LeistungserbringerProcessCreateData { get; set; } = new LeistungserbringerProcessCreateRequestV9();

        public OpsCreateListeRequestV9 OpsCreateData { get; set; }

        public LokationCreateListeRequestV9 LokationCreateData { get; set; }

        public CreateAnsprechpartnerRequestV9 AnsprechpartnerCreateData { get; set; }
    }

    public class StrpruefungProcessGetResponseV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9? LeistungserbringerProcessData { get; set; }

        public AnsprechpartnerResponseV9 AnsprechpartnerData { get; set; }

        public OpsResponseV9 OpsData { get; set; }

        public LokationListResponseV9 LokationData { get; set; }
    }

    public class StrpruefungProcessUpdateRequestV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessUpdateData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public LeistungserbringerProcessUpdateRequestV9 LeistungserbringerProcessUpdateData { get; set; } = new LeistungserbringerProcessUpdateRequestV9();

        public LokationCreateListeRequestV9 LokationUpdateData { get; set; }

        public OpsCreateListeRequestV9 OpsUpdateData { get; set; }
    }

    public class UblProcessGetResponseV9
    {
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV9? AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9? LeistungserbringerProcessData { get; set; }

        [Newtonsoft.Json.JsonProperty("begehungData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public BegehungResponseV9 BegehungData { get; set; } = new BegehungResponseV9();

        [Newtonsoft.Json.JsonProperty("begehungsfaelleData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public BegehungsfallResponseV9 BegehungsfaelleData { get; set; } = new BegehungsfallResponseV9();
    }

    public class UserMetaDataDTOV9
    {
        [Newtonsoft.Json.JsonProperty("alias", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Alias { get; set; }

        [Newtonsoft.Json.JsonProperty("fullName", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? FullName { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("loginname", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Loginname { get; set; }

        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonProperty("vorname", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Vorname { get; set; }
    }

    public class VbtProcessGetResponseV9
    {
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV9? AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9? LeistungserbringerProcessData { get; set; }

        [Newtonsoft.Json.JsonProperty("antwortData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public AntwortResponseV9 AntwortData { get; set; } = new AntwortResponseV9();

        [Newtonsoft.Json.JsonProperty("begehungData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public BegehungResponseV9 BegehungData { get; set; } = new BegehungResponseV9();

        [Newtonsoft.Json.JsonProperty("begehungsfaelleData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public BegehungsfallResponseV9 BegehungsfaelleData { get; set; } = new BegehungsfallResponseV9();
    }

    public class VdpDTOV9
    {
        [Newtonsoft.Json.JsonProperty("datumBeauftragung", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? DatumBeauftragung { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? MandantOrganisationId { get; set; }

        [Newtonsoft.Json.JsonProperty("pruefgegenstaende", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string>? Pruefgegenstaende { get; set; }

        [Newtonsoft.Json.JsonProperty("pruefungOrt", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? PruefungOrt { get; set; }

        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TeilnehmerOrganisationId { get; set; }

        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; } = null!;
    }

    public class VdpListResponseV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("vdpListe", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<VdpDTOV9> VdpListe { get; set; } = new System.Collections.ObjectModel.Collection<VdpDTOV9>();
    }

    public class VdpProcessGetResponseV9
    {
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV9? AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonProperty("fragenData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FragenListResponseV9? FragenData { get; set; }

        [Newtonsoft.Json.JsonProperty("icdData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public IcdResponseV9? IcdData { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9? LeistungserbringerProcessData { get; set; }

        [Newtonsoft.Json.JsonProperty("opsData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OpsResponseV9? OpsData { get; set; }

        [Newtonsoft.Json.JsonProperty("zeData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ZeResponseV9? ZeData { get; set; }

        [Newtonsoft.Json.JsonProperty("vdpData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public VdpResponseV9 VdpData { get; set; } = new VdpResponseV9();
    }

    public partial class CreateAnsprechpartnerRequestV9
    {
        public string? Id { get; set; }
        public string? Email { get; set; }
        public string? Fax { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string Name { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string? Telefon { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class EventSearchRequestV9
    {
        public string? Context { get; set; }
        public DateTime? EventDatFrom { get; set; }
        public DateTime? EventDatTo { get; set; }
        public int Limit { get; set; }
        public int Offset { get; set; }
        public string? Loginname { get; set; }
        public string? PrincipalId { get; set; }
        public string? ReferenceId { get; set; }
    }

    public partial class FrageDTOV9
    {
        public string Antwort { get; set; }
        public string Ergebnis { get; set; }
        public string Erlaeuterung { get; set; }
        public string FrageStellung { get; set; }
        public string FrageText { get; set; }
        public string Herkunft { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class FragenListResponseV9
    {
        public System.Collections.Generic.ICollection<FrageDTOV9> FragenListe { get; set; }
        public string Id { get; set; }
    }

    public partial class FragenSearchResponseV9
    {
        public System.Collections.Generic.ICollection<FrageDTOV9> FragenListe { get; set; }
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class GutachterDTOV9
    {
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
        public string Name { get; set; }
        public string Vorname { get; set; }
    }

    public partial class GutachterResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<GutachterDTOV9> GutachterListe { get; set; }
    }

    public partial class IcdDTOV9
    {
        public string IcdKey { get; set; }
        public string IcdText { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class IcdResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<IcdDTOV9> IcdListe { get; set; }
    }

    public partial class IcdSearchResponseV9
    {
        public System.Collections.Generic.ICollection<IcdDTOV9> IcdListe { get; set; }
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class InformationProcessGetResponseV9
    {
        public string Id { get; set; }
        public LeistungserbringerProcessResponseV9 LeistungserbringerProcessData { get; set; }
    }

    public partial class LokationCreateListeRequestV9
    {
        public string? Id { get; set; }
        public string VorgangsId { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public System.Collections.Generic.ICollection<LokationDatenDTOV9> LokationDatenListe { get; set; }
    }

    public partial class LokationDTOV9
    {
        public string AttributeValue { get; set; }
        public string Hausnummer { get; set; }
        public string Id { get; set; }
        public Boolean? Korrespondenz { get; set; }
        public string Land { get; set; }
        public string MandantOrganisationId { get; set; }
        public string Name { get; set; }
        public string Ort { get; set; }
        public string Plz { get; set; }
        public string Strasse { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string Type { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class LokationDatenDTOV9
    {
        public string AttributeValue { get; set; }
        public string Hausnummer { get; set; }
        public string Id { get; set; }
        public Boolean? Korrespondenz { get; set; }
        public string Land { get; set; }
        public string Name { get; set; }
        public string Ort { get; set; }
        public string Plz { get; set; }
        public string Strasse { get; set; }
        public string Type { get; set; }
    }

    public partial class LokationListResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<LokationDTOV9> LokationListe { get; set; }
    }

    public partial class OpsCreateListeRequestV9
    {
        public string? Id { get; set; }
        public string VorgangsId { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public System.Collections.Generic.ICollection<OpsDatenDTOV9> OpsDatenListe { get; set; }
    }

    public partial class OpsDatenDTOV9
    {
        public string? AnzStationen { get; set; }
        public string? Id { get; set; }
        public string? Jahr { get; set; }
        public string? NameStationen { get; set; }
        public string? OpsKey { get; set; }
        public string? OpsText { get; set; }
    }

    public partial class OpsDTOV9
    {
        public string? Id { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? OpsKey { get; set; }
        public string? OpsText { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class OpsResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<OpsDTOV9> OpsListe { get; set; }
    }

    public partial class OpsSearchResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<OpsDTOV9> OpsListe { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class OrganisationAttributeDTOV9
    {
        public string Id { get; set; }
        public string Iknummer { get; set; }
    }

    public partial class OrganisationDataDTOV9
    {
        public string? HauptIkNr { get; set; }
        public string? Hausnummer { get; set; }
        public string? Iban { get; set; }
        public string? Id { get; set; }
        public string? Kuerzel { get; set; }
        public string? Land { get; set; }
        public string? Name { get; set; }
        public string? NamensZusatz { get; set; }
        public System.Collections.Generic.ICollection<OrganisationAttributeDTOV9> OrganisationAttribute { get; set; }
        public string? Ort { get; set; }
        public string? Plz { get; set; }
        public string? Postfach { get; set; }
        public bool? ReadOnly { get; set; }
        public string? Status { get; set; }
        public string? Telefonnummer { get; set; }
    }

    public partial class VdpResponseV9
    {
        public System.DateTimeOffset? DatumBeauftragung { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public System.Collections.Generic.ICollection<string> Pruefgegenstaende { get; set; }
        public string PruefungOrt { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class VdpSearchResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<VdpDTOV9> VdpListe { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class ZeDTOV9
    {
        public string? Id { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
        public string? ZeKey { get; set; }
        public string? ZeText { get; set; }
    }

    public partial class ZeResponseV9
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<ZeDTOV9> ZeListe { get; set; }
    }

    public partial class ZeSearchResponseV9
    {
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
        public System.Collections.Generic.ICollection<ZeDTOV9> ZeListe { get; set; }
    }

    public partial class AnsprechpartnerResponseV7 : AnsprechpartnerResponseV9 { }
    public partial class AnsprechpartnerResponseV8 : AnsprechpartnerResponseV9 { }
    public partial class FragenListResponseV7 : FragenListResponseV9 { }
    public partial class FragenListResponseV8 : FragenListResponseV9 { }
    public partial class GutachterResponseV7 : GutachterResponseV9 { }
    public partial class GutachterResponseV8 : GutachterResponseV9 { }
    public partial class UserMetaDataDTOV7 : UserMetaDataDTOV9 { }
    public partial class UserMetaDataDTOV8 : UserMetaDataDTOV9 { }
    public partial class VdpListResponseV7 : VdpListResponseV9 { }
    public partial class VdpListResponseV8 : VdpListResponseV9 { }
    public partial class LeistungserberingerSearchProcessDTOV7 : LeistungserbringerSearchProcessDTOV9 { }
}
