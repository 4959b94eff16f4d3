// Wire types of the version 7 portal API that the v7 client and its mapper use but that were
// not part of the generated files: the V7 schemas that the v9 files hold (copied into this
// namespace; one with only plain values derives from its twin there), copies of their twins
// where one exists, otherwise written from the mapper's use of them. The V5/V6 schema names that
// the older classes of this namespace refer to take the shape of their V7 successor.
namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public partial class DocumentRequestSearchResponseV7
    {
        /// <summary>
        /// Required.Default with NullValueHandling.Ignore, used on each attributed property of this
        /// class, lets the key be absent or null when reading. A null value is left out when
        /// writing. Callers must therefore null-check DocumentRequestListe before iterating it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documentRequestListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DocumentRequestDTOV7> DocumentRequestListe { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }


    }

    public partial class EmitProcessGetResponseV7
    {
        /// <summary>
        /// Every section except emitData is optional in both directions: a missing key reads as
        /// null, and a null is not written. A process with no Gutachter section arrives with
        /// GutachterData null, not as an empty response.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV7 AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonProperty("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FragenListResponseV7 FragenData { get; set; }

        [Newtonsoft.Json.JsonProperty("gutachterData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GutachterResponseV7 GutachterData { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV7 LeistungserbringerProcessData { get; set; }

        /// <summary>
        /// Required.Always makes Json.NET throw a JsonSerializationException when emitData is
        /// missing or null in incoming JSON. It throws the same way when writing with EmitData set
        /// to null. The initializer gives a newly constructed instance an empty EmitResponseV7, so
        /// serializing one without assigning the section does not fail. The DataAnnotations
        /// attribute adds the same rule for Validator checks.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("emitData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public EmitResponseV7 EmitData { get; set; } = new EmitResponseV7();


    }

    /// <summary>
    /// It adds nothing to its v9 base, so the v7 name reads and writes exactly the v9 twin's JSON
    /// members. An instance also converts implicitly to the v9 type wherever v9 code expects one.
    /// </summary>
    public class EmitResponseV7 : Torrador.CaldaVex.Elveria.Lib.API.v9.EmitResponseV7
    {
    }

    /// <summary>
    /// Declared without partial, so its members are exactly these six. Each is optional on read and
    /// skipped on write when null.
    /// </summary>
    public class EpgProcessGetResponseV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("ansprechpartnerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v7.AnsprechpartnerResponseV7 AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("documentRequestData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v7.DocumentRequestListResponseV7 DocumentRequestData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fragenData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v7.FragenListResponseV7 FragenData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v7.LeistungserbringerProcessResponseV7 LeistungserbringerProcessData { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vdpData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Torrador.CaldaVex.Elveria.Lib.API.v7.VdpListResponseV7 VdpData { get; set; }
    }

    public class EventDataResponseV7 {
        [Newtonsoft.Json.JsonPropertyAttribute("context", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Context { get; set; }

        /// <summary>
        /// Nullable, so an event without a date reads as null rather than as
        /// DateTimeOffset.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("eventDat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? EventDat { get; set; }

        /// <summary>
        /// The elements are the v7 subclass of the v9 EventInfoDataV7. Json.NET creates that
        /// subclass for each entry it reads.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("eventInfoData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v7.EventInfoDataV7> EventInfoData { get; set; }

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

    public class EventDataSearchResponseV7 {
        /// <summary>
        /// A missing or null eventDataListe leaves the collection null, not empty.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("eventDataListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Torrador.CaldaVex.Elveria.Lib.API.v7.EventDataResponseV7> EventDataListe { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    /// <summary>
    /// Like EmitResponseV7 above, it is an empty subclass that keeps the v9 twin's JSON shape under
    /// the v7 name.
    /// </summary>
    public class EventInfoDataV7 : Torrador.CaldaVex.Elveria.Lib.API.v9.EventInfoDataV7
    {
    }

    public partial class HealthDTO
    {
        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Date { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the status as the enum member's name instead of its
        /// number. A JSON string that matches no member of HealthDTOResponseStatus makes
        /// deserialization throw. A missing or null value leaves the property null.
        /// </summary>
        [JsonProperty("responseStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HealthDTOResponseStatus? ResponseStatus { get; set; }
    }

    /// <summary>
    /// It derives from the V5 class of this same namespace and adds nothing, so its JSON is that
    /// class's.
    /// </summary>
    public class LicenseUploadResponseDTOV7 : Torrador.CaldaVex.Elveria.Lib.API.v7.LicenseUploadResponseDTOV5
    {
    }

    public class VdpProcessGetResponseV7
    {
        /// <summary>
        /// Required.AllowNull means each attributed key must be present in incoming JSON, though
        /// its value may be null. A missing key throws a JsonSerializationException. When writing,
        /// NullValueHandling.Ignore still drops null values.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ansprechpartnerData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnsprechpartnerResponseV7? AnsprechpartnerData { get; set; }

        [Newtonsoft.Json.JsonProperty("fragenData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FragenListResponseV7? FragenData { get; set; }

        [Newtonsoft.Json.JsonProperty("icdData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public IcdResponseV7? IcdData { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV7? LeistungserbringerProcessData { get; set; }

        [Newtonsoft.Json.JsonProperty("opsData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OpsResponseV7? OpsData { get; set; }

        [Newtonsoft.Json.JsonProperty("zeData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ZeResponseV7? ZeData { get; set; }

        /// <summary>
        /// Like emitData above: a missing or null vdpData throws on read, and the initializer keeps
        /// a fresh instance writable.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vdpData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public VdpResponseV7 VdpData { get; set; } = new VdpResponseV7();
    }

    public partial class InputStream
    {
    }

    public partial class EventSearchRequestV7
    {
        /// <summary>
        /// Without JsonProperty attributes, Json.NET matches incoming names case-insensitively by
        /// default. Written names follow the contract resolver in the serializer settings. The two
        /// dates here are DateTime, not the DateTimeOffset used on EventDataResponseV7.
        /// </summary>
        public string? Context { get; set; }
        public DateTime? EventDatFrom { get; set; }
        public DateTime? EventDatTo { get; set; }
        /// <summary>
        /// Limit and Offset are non-nullable, so a request built without setting them carries 0
        /// rather than null.
        /// </summary>
        public int Limit { get; set; }
        public int Offset { get; set; }
        public string? Loginname { get; set; }
        public string? PrincipalId { get; set; }
        public string? ReferenceId { get; set; }
    }

    public partial class FrageDTOV7
    {
        /// <summary>
        /// All members are plain strings with no Required rule, so any of them may read as null.
        /// </summary>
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

    public partial class FragenListResponseV7
    {
        /// <summary>
        /// This is the base of FragenListResponseV5, declared at the end of the namespace. A V5
        /// value therefore is a FragenListResponseV7 and carries these same two members.
        /// </summary>
        public System.Collections.Generic.ICollection<FrageDTOV7> FragenListe { get; set; }
        public string Id { get; set; }
    }

    public partial class FragenSearchResponseV7
    {
        /// <summary>
        /// The search variant pairs the same FrageDTOV7 list with PageInformation. A list response
        /// and a search response are not interchangeable types.
        /// </summary>
        public System.Collections.Generic.ICollection<FrageDTOV7> FragenListe { get; set; }
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class GutachterDTOV7
    {
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
        public string Name { get; set; }
        public string Vorname { get; set; }
    }

    public partial class GutachterResponseV7
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<GutachterDTOV7> GutachterListe { get; set; }
    }

    public partial class IcdDTOV7
    {
        public string IcdKey { get; set; }
        public string IcdText { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class IcdResponseV7
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<IcdDTOV7> IcdListe { get; set; }
    }

    public partial class IcdSearchResponseV7
    {
        public System.Collections.Generic.ICollection<IcdDTOV7> IcdListe { get; set; }
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class InformationProcessGetResponseV7
    {
        /// <summary>
        /// It holds only the id and the process data, with none of the section lists the other
        /// aggregates carry.
        /// </summary>
        public string Id { get; set; }
        public LeistungserbringerProcessResponseV7 LeistungserbringerProcessData { get; set; }
    }

    public partial class OpsDTOV7
    {
        /// <summary>
        /// The ? annotations affect only the compiler's nullable analysis, not serialization.
        /// VorgangsId, though unannotated, can still read as null when the JSON lacks it.
        /// </summary>
        public string? Id { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? OpsKey { get; set; }
        public string? OpsText { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class OpsResponseV7
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<OpsDTOV7> OpsListe { get; set; }
    }

    public partial class OpsSearchResponseV7
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<OpsDTOV7> OpsListe { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class OrganisationAttributeDTOV7
    {
        public string Id { get; set; }
        public string Iknummer { get; set; }
    }

    public partial class OrganisationDataDTOV7
    {
        /// <summary>
        /// This is the base of both OrganisationDataDTOV5 and OrganisationDataDTOV6, so values of
        /// either older name are OrganisationDataDTOV7 instances with these members.
        /// </summary>
        public string? HauptIkNr { get; set; }
        public string? Hausnummer { get; set; }
        public string? Iban { get; set; }
        public string? Id { get; set; }
        public string? Kuerzel { get; set; }
        public string? Land { get; set; }
        public string? Name { get; set; }
        public string? NamensZusatz { get; set; }
        /// <summary>
        /// Unlike the other members, the collection carries no ? annotation. It still reads as null
        /// when the key is missing.
        /// </summary>
        public System.Collections.Generic.ICollection<OrganisationAttributeDTOV7> OrganisationAttribute { get; set; }
        public string? Ort { get; set; }
        public string? Plz { get; set; }
        public string? Postfach { get; set; }
        /// <summary>
        /// A nullable bool keeps "not sent" (null) apart from an explicit false.
        /// </summary>
        public bool? ReadOnly { get; set; }
        public string? Status { get; set; }
        public string? Telefonnummer { get; set; }
    }

    public partial class VdpResponseV7
    {
        /// <summary>
        /// VdpResponseV5 derives from this class. VdpProcessGetResponseV7 requires an instance of
        /// it and creates one by default.
        /// </summary>
        public System.DateTimeOffset? DatumBeauftragung { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        /// <summary>
        /// A missing key leaves Pruefgegenstaende null; an empty JSON array gives an empty
        /// collection.
        /// </summary>
        public System.Collections.Generic.ICollection<string> Pruefgegenstaende { get; set; }
        public string PruefungOrt { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class VdpSearchResponseV7
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<VdpDTOV7> VdpListe { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class ZeDTOV7
    {
        /// <summary>
        /// As with OpsDTOV7, every member except VorgangsId is annotated nullable, and the
        /// annotation has no effect on serialization.
        /// </summary>
        public string? Id { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
        public string? ZeKey { get; set; }
        public string? ZeText { get; set; }
    }

    public partial class ZeResponseV7
    {
        /// <summary>
        /// ZeResponseV5 derives from this class and inherits both members unchanged.
        /// </summary>
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<ZeDTOV7> ZeListe { get; set; }
    }

    public partial class ZeSearchResponseV7
    {
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
        public System.Collections.Generic.ICollection<ZeDTOV7> ZeListe { get; set; }
    }

    public partial class FragenListResponseV5 : FragenListResponseV7 { }
    public partial class IcdResponseV5 : IcdResponseV7 { }
    public partial class OpsResponseV5 : OpsResponseV7 { }
    public partial class ZeResponseV5 : ZeResponseV7 { }
    public partial class VdpResponseV5 : VdpResponseV7 { }
    public partial class OrganisationDataDTOV5 : OrganisationDataDTOV7 { }
    public partial class OrganisationDataDTOV6 : OrganisationDataDTOV7 { }
}
