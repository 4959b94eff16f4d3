// Wire types of the version 9 portal API that the v9 client and its mapper use but that were
// not part of the generated files: copied from their v7 twins where one exists (renamed to V9; one with only plain values derives
// from its twin instead),
// otherwise written from the mapper's use of them. The V7/V8 schema names that the V7/V8 classes
// of this namespace refer to take the shape of their V9 successor.
namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public partial class AnforderungProcessGetResponseV9 
    {
        /// <summary>
        /// Required.Default lets the key be absent or null on read, which leaves the property null.
        /// NullValueHandling.Ignore leaves it out of the output when it is null. Any reader of this
        /// response must therefore null-check each of its four parts.
        /// </summary>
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

        /// <summary>
        /// This uses the v9 successor type, the same one used by the Strpruefung, Ubl, Vbt, Vdp and
        /// Information responses, so one mapping of the Leistungserbringer part can serve all of
        /// them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9 LeistungserbringerProcessData { get; set; }
    }

    /// <summary>
    /// Adds no members, so it has the JSON shape of the v7 base. An instance can be passed wherever
    /// the v7 type is expected, while v9 signatures keep a V9 name.
    /// </summary>
    public class AnsprechpartnerResponseV9 : Torrador.CaldaVex.Elveria.Lib.API.v7.AnsprechpartnerResponseV7
    {
    }

    public partial class BegehungsfallResponseV9
    {
        /// <summary>
        /// Liste der Vorgänge.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("begehungsfallListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BegehungsfallDTOV9> BegehungsfallListe { get; set; }

        /// <summary>
        /// This response has no PageInformation, unlike BegehungsfallSearchResponseV9. Both use
        /// BegehungsfallDTOV9 as their item type, so the same item mapping fits both lists.
        /// </summary>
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

        /// <summary>
        /// PageInformation below binds to the PagingDTO declared in this namespace, not to the v7
        /// one, because C# resolves a simple name in the nearest enclosing namespace first.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Informationen bezüglich des Pagings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }

    }

    public partial class BegehungsfallUpdateRequestV9 : Torrador.CaldaVex.Elveria.Lib.API.v7.BegehungsfallUpdateRequestV6
    {
    }

    public partial class HealthDTO
    {
        /// <summary>
        /// Nullable, so an absent or null date reads as null instead of DateTimeOffset.MinValue.
        /// With Ignore, a null date is also left out of the output.
        /// </summary>
        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Date { get; set; }

        /// <summary>
        /// StringEnumConverter writes the member name instead of its number. On read it accepts a
        /// name, case-insensitively, or an integer. A name that matches no member makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("responseStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HealthDTOResponseStatus? ResponseStatus { get; set; }
    }

       /// <summary>
       /// Shares its simple name with the v6 base, so inside this namespace KeyValueDTO means this
       /// subclass. Code here that needs the v6 type must qualify it.
       /// </summary>
       public class KeyValueDTO : Torrador.CaldaVex.Elveria.Lib.API.v6.KeyValueDTO
       {
       }

    /// <summary>
    /// Adds nothing to the V5-named base. Since the class is not partial and has no members, its
    /// JSON is exactly that of the base.
    /// </summary>
    public class LicenseUploadResponseDTOV9 : Torrador.CaldaVex.Elveria.Lib.API.v7.LicenseUploadResponseDTOV5
    {
    }

    /// <summary>
    /// One page of organisation records: OrganisationsDatenListe holds the items and
    /// PageInformation the paging data. Both use Default and Ignore, so either may be null after
    /// reading.
    /// </summary>
    public class OrganisationSearchResponseV9
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("organisationsDatenListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrganisationDataDTOV9> OrganisationsDatenListe { get; set; }

        [JsonProperty("pageInformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    /// <summary>
    /// Every PageInformation property in this namespace resolves to this subclass. Because it adds
    /// no members, it reads and writes the v7 shape, and its instances can be assigned to v7
    /// PagingDTO variables.
    /// </summary>
    public class PagingDTO : Torrador.CaldaVex.Elveria.Lib.API.v7.PagingDTO
    {
    }

    /// <summary>
    /// The base is qualified with this same namespace, so this class derives from the V7-named
    /// class declared in v9, not from a class in v7.
    /// </summary>
    public class StandortContextDataDTOV9 : Torrador.CaldaVex.Elveria.Lib.API.v9.StandortContextDataDTOV7
    {
    }

    /// <summary>
    /// Only Id and LeistungserbringerProcessCreateData carry JsonProperty attributes. The other
    /// three parts follow the serializer's naming, which under the default contract resolver uses
    /// the C# name as the key, and they start out null.
    /// </summary>
    public class StrpruefungProcessCreateRequestV9
    {
        /// <summary>
        /// AllowNull means the id key must be present on read, though its value may be null. If the
        /// key is missing, Json.NET throws.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// Required.Always makes Json.NET throw on read or write when this part is missing or null.
        /// The initializer gives every new request an empty instance so that it can be serialized
        /// at once. DataAnnotations.Required applies the same rule to validators.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessCreateData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public LeistungserbringerProcessCreateRequestV9 LeistungserbringerProcessCreateData { get; set; } = new LeistungserbringerProcessCreateRequestV9();

        /// <summary>
        /// With no attributes, these parts follow the serializer settings. Under default settings a
        /// null is written as an explicit null, and a missing key simply leaves the property null
        /// on read.
        /// </summary>
        public OpsCreateListeRequestV9 OpsCreateData { get; set; }

        public LokationCreateListeRequestV9 LokationCreateData { get; set; }

        public CreateAnsprechpartnerRequestV9 AnsprechpartnerCreateData { get; set; }
    }

    public class StrpruefungProcessGetResponseV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// The nullable annotation matches AllowNull: the key must be there on read, but its value
        /// may be null, so mapping code must check it before reading the Leistungserbringer data.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessData", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LeistungserbringerProcessResponseV9? LeistungserbringerProcessData { get; set; }

        /// <summary>
        /// AnsprechpartnerData, OpsData and LokationData carry no presence rule. A response that
        /// lacks them still reads, with these left null.
        /// </summary>
        public AnsprechpartnerResponseV9 AnsprechpartnerData { get; set; }

        public OpsResponseV9 OpsData { get; set; }

        public LokationListResponseV9 LokationData { get; set; }
    }

    /// <summary>
    /// Reuses the create-side list request types for the Lokation and Ops updates, so the code that
    /// fills them can serve both create and update. Only the Leistungserbringer part has an
    /// update-specific type.
    /// </summary>
    public class StrpruefungProcessUpdateRequestV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// Same Always rule as in the create request. The initializer keeps a new update request
        /// serializable until the caller fills in this part.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("leistungserbringerProcessUpdateData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public LeistungserbringerProcessUpdateRequestV9 LeistungserbringerProcessUpdateData { get; set; } = new LeistungserbringerProcessUpdateRequestV9();

        public LokationCreateListeRequestV9 LokationUpdateData { get; set; }

        public OpsCreateListeRequestV9 OpsUpdateData { get; set; }
    }

    /// <summary>
    /// Two parts of this response are mandatory on read. A body without begehungData or
    /// begehungsfaelleData, or with either one null, fails to deserialize, while the AllowNull
    /// members only need their keys present.
    /// </summary>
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

        /// <summary>
        /// The wrapper must be present, but the non-paged BegehungsfallResponseV9 inside it keeps
        /// its own list and Id optional, so the list can still be null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("begehungsfaelleData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public BegehungsfallResponseV9 BegehungsfaelleData { get; set; } = new BegehungsfallResponseV9();
    }

    /// <summary>
    /// Empty subclass of the V5-named v7 type. The V7- and V8-named classes at the end of this
    /// namespace derive from it, so their instances can be passed where UserMetaDataDTOV9 is
    /// expected.
    /// </summary>
    public class UserMetaDataDTOV9 : Torrador.CaldaVex.Elveria.Lib.API.v7.UserMetaDataDTOV5
    {
    }

    /// <summary>
    /// Has the members of the Ubl response plus a mandatory AntwortData. All three Always parts
    /// start with empty instances, so a response built in code serializes before they are set.
    /// </summary>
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

    /// <summary>
    /// Item type of both VdpListResponseV9 and VdpSearchResponseV9. It inherits the members of v7
    /// VdpDTOV7 without change.
    /// </summary>
    public class VdpDTOV9 : Torrador.CaldaVex.Elveria.Lib.API.v7.VdpDTOV7
    {
    }

    /// <summary>
    /// The list is required on read, but an empty JSON array satisfies the rule; only a missing or
    /// null vdpListe fails. A new instance starts with an empty Collection, so VdpListe is not null
    /// until someone assigns null.
    /// </summary>
    public class VdpListResponseV9
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("vdpListe", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<VdpDTOV9> VdpListe { get; set; } = new System.Collections.ObjectModel.Collection<VdpDTOV9>();
    }

    /// <summary>
    /// Seven parts here are AllowNull: their keys must be present on read but their values may be
    /// null. VdpData is the only part that must carry a value.
    /// </summary>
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

        /// <summary>
        /// VdpResponseV9 is a single record, not a list, unlike the Ops, Icd and Ze parts, which
        /// each wrap a collection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vdpData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public VdpResponseV9 VdpData { get; set; } = new VdpResponseV9();
    }

    public partial class CreateAnsprechpartnerRequestV9
    {
        /// <summary>
        /// No JSON attributes in this class, so keys follow the serializer's naming. Name and
        /// VorgangsId are the only members not marked nullable. Only the compiler's nullable
        /// analysis reads that marking; the serializer does not enforce it.
        /// </summary>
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
        /// <summary>
        /// EventDatFrom and EventDatTo are DateTime, not DateTimeOffset, so any offset written for
        /// them depends on each value's Kind and the serializer's DateTimeZoneHandling.
        /// </summary>
        public string? Context { get; set; }
        public DateTime? EventDatFrom { get; set; }
        public DateTime? EventDatTo { get; set; }
        /// <summary>
        /// Limit and Offset are ints, so they are never null and, under default settings, always
        /// written. For example, a caller that sets only Limit = 50 still sends Offset 0.
        /// </summary>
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
        /// <summary>
        /// Like the other item DTOs here, each Frage carries its VorgangsId and both organisation
        /// ids next to its own Id.
        /// </summary>
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class FragenListResponseV9
    {
        /// <summary>
        /// The collection has no initializer, so it is null on a new instance and also when the
        /// JSON lacks the list. Check it before iterating.
        /// </summary>
        public System.Collections.Generic.ICollection<FrageDTOV9> FragenListe { get; set; }
        public string Id { get; set; }
    }

    public partial class FragenSearchResponseV9
    {
        public System.Collections.Generic.ICollection<FrageDTOV9> FragenListe { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// The search variant adds PageInformation and otherwise has the same members as
        /// FragenListResponseV9. It does not derive from that class, so neither type can be
        /// assigned to the other.
        /// </summary>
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
        /// <summary>
        /// GutachterResponseV7 and GutachterResponseV8 derive from this class, so a V7- or V8-named
        /// instance can be handed to code that takes GutachterResponseV9.
        /// </summary>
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
        /// <summary>
        /// Carries only the id and the Leistungserbringer part, both optional.
        /// </summary>
        public string Id { get; set; }
        public LeistungserbringerProcessResponseV9 LeistungserbringerProcessData { get; set; }
    }

    public partial class LokationCreateListeRequestV9
    {
        /// <summary>
        /// VorgangsId and the two organisation ids are given once for the whole list, because the
        /// LokationDatenDTOV9 items lack them, unlike LokationDTOV9 in read responses.
        /// </summary>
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
        /// <summary>
        /// Nullable, so the mapper sees three states: true, false, and null for an absent or null
        /// value.
        /// </summary>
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
        /// <summary>
        /// Same members as LokationDTOV9 minus VorgangsId, MandantOrganisationId and
        /// TeilnehmerOrganisationId, which the enclosing list request carries.
        /// </summary>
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
        /// <summary>
        /// Same pattern as the Lokation list request: the ids here apply to every OpsDatenDTOV9 in
        /// OpsDatenListe.
        /// </summary>
        public string? Id { get; set; }
        public string VorgangsId { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public System.Collections.Generic.ICollection<OpsDatenDTOV9> OpsDatenListe { get; set; }
    }

    public partial class OpsDatenDTOV9
    {
        /// <summary>
        /// AnzStationen, Jahr and NameStationen exist only on this create-side item. OpsDTOV9 in
        /// read responses lacks them but adds the Vorgang and organisation ids.
        /// </summary>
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
        /// <summary>
        /// One entry of OrganisationDataDTOV9.OrganisationAttribute, so an organisation can list
        /// several Iknummer values besides its single HauptIkNr.
        /// </summary>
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
        /// <summary>
        /// Nullable: null means the key was absent or null, which is not the same as false.
        /// </summary>
        public bool? ReadOnly { get; set; }
        public string? Status { get; set; }
        public string? Telefonnummer { get; set; }
    }

    public partial class VdpResponseV9
    {
        public System.DateTimeOffset? DatumBeauftragung { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        /// <summary>
        /// A plain list of strings, not DTOs. Without an initializer it is null when the key is
        /// missing.
        /// </summary>
        public System.Collections.Generic.ICollection<string> Pruefgegenstaende { get; set; }
        public string PruefungOrt { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class VdpSearchResponseV9
    {
        /// <summary>
        /// Unlike VdpListResponseV9, nothing here is required or initialized, so VdpListe may be
        /// null after reading a page.
        /// </summary>
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<VdpDTOV9> VdpListe { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class ZeDTOV9
    {
        /// <summary>
        /// Same shape as OpsDTOV9, with Ze keys in place of Ops keys. Only VorgangsId is marked
        /// non-nullable.
        /// </summary>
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
        /// <summary>
        /// Declaration order only sets the order of keys on write. Reading matches keys by name, so
        /// this class accepts the same JSON as a search response that declares PageInformation
        /// last.
        /// </summary>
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
