// Wire types of the version 6 portal API that the v6 client and its mapper use but that were
// not part of the generated files: a type whose twin elsewhere has the same members (only plain
// values) derives from it; the others are copies of their v7 twins, otherwise written from the
// mapper's use of them.
namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public partial class LeistungserbringerProcessCreateRequest
    {
        /// <summary>
        /// Every member of this class except VorgangsTyp carries Required.Default with
        /// NullValueHandling.Ignore: when reading, the property may be absent or null, and when
        /// writing, a null value is left out of the JSON entirely instead of being sent as null, so
        /// an unset field never appears in the request body.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("aktenzeichen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Aktenzeichen { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("arztnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Arztnummer { get; set; }

        /// <summary>
        /// AufenthaltBis and AufenthaltVon are separate nullable DateTimeOffset values, so either
        /// end of the stay can be left out of the JSON on its own.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("aufenthaltBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltBis { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aufenthaltVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltVon { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aufnahmenNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AufnahmenNr { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("auftragsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Auftragsnummer { get; set; }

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

        /// <summary>
        /// Geburtsdatum is a DateTimeOffset, so the value holds a time of day and an offset as well
        /// as the date; null leaves it out of the request.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("geburtsdatum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Geburtsdatum { get; set; }

        /// <summary>
        /// GesperrtAm follows the same rule as the other dates: null means the property is not
        /// written at all.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("gesperrtAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? GesperrtAm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hauptAttributWert", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HauptAttributWert { get; set; }

        /// <summary>
        /// Id is optional like the other strings; leaving it null omits it, so a create request can
        /// be sent without one.
        /// </summary>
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

        [Newtonsoft.Json.JsonPropertyAttribute("mandantOrganisationsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationsId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("plz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Plz { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("titel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Titel { get; set; }

        /// <summary>
        /// A null VariableDaten is dropped from the JSON, while an empty collection is still
        /// written as an empty array, so the two cases reach the portal differently.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("variableDaten", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyValueDTO> VariableDaten { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsArt { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsArtTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsArtTyp { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsFristEnde", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? VorgangsFristEnde { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VorgangsText { get; set; }

        /// <summary>
        /// VorgangsTyp is the only member marked Required.Always: Newtonsoft.Json throws a
        /// JsonSerializationException when this object is written with VorgangsTyp null, and when a
        /// payload read into it lacks the property or has it as null. The DataAnnotations
        /// attribute, for validators that honour it, rejects null but, with AllowEmptyStrings set,
        /// lets an empty string pass.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsTyp", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsTyp { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorname { get; set; }

    }

    /// <summary>
    /// AnsprechpartnerResponse declares no members of its own, so its JSON shape is exactly that of
    /// its v7-namespace base, and a value of it can be used wherever that base type is expected.
    /// </summary>
    public class AnsprechpartnerResponse : Torrador.CaldaVex.Elveria.Lib.API.v7.AnsprechpartnerResponseV6
    {
    }

    /// <summary>
    /// UserMetaDataDTO follows the same pattern: every member comes from its base in the v7
    /// namespace.
    /// </summary>
    public class UserMetaDataDTO : Torrador.CaldaVex.Elveria.Lib.API.v7.UserMetaDataDTOV5
    {
    }

    /// <summary>
    /// EmitResponse takes its members from a base in the v9 namespace instead of v7; like the two
    /// types above, it adds nothing of its own.
    /// </summary>
    public class EmitResponse : Torrador.CaldaVex.Elveria.Lib.API.v9.EmitResponseV7
    {
    }

    public partial class URI
    {
    }

    public partial class URL
    {
    }

    public partial class FrageDTO
    {
        /// <summary>
        /// FrageDTO and the DTOs below it have plain properties without JsonProperty attributes, so
        /// Newtonsoft.Json uses the property names as they stand: when reading, it matches JSON
        /// names such as "frageText" case-insensitively, and the names it writes depend on the
        /// contract resolver in the serializer settings.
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

    public partial class FragenSearchResponse
    {
        /// <summary>
        /// FragenListe is left null, not empty, when the JSON has no such property, because nothing
        /// here initialises it; code that iterates it has to allow for null.
        /// </summary>
        public System.Collections.Generic.ICollection<FrageDTO> FragenListe { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// PageInformation holds the paging part of the search answer and is null when the payload
        /// carries none.
        /// </summary>
        public PagingDTO PageInformation { get; set; }
    }

    public partial class GutachterResponse
    {
        public string Id { get; set; }
        /// <summary>
        /// GutachterResponse has an Id and a list but, unlike the search responses in this file, no
        /// PageInformation.
        /// </summary>
        public System.Collections.Generic.ICollection<GutachterDTO> GutachterListe { get; set; }
    }

    public partial class IcdDTO
    {
        /// <summary>
        /// IcdKey and IcdText are plain strings with no format check here.
        /// </summary>
        public string IcdKey { get; set; }
        public string IcdText { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class IcdSearchResponse
    {
        /// <summary>
        /// IcdSearchResponse, OpsSearchResponse and ZeSearchResponse share one layout: an Id, a
        /// PagingDTO and a list of their entry type; only the name and element type of the list
        /// property differ.
        /// </summary>
        public System.Collections.Generic.ICollection<IcdDTO> IcdListe { get; set; }
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class OpsDTO
    {
        /// <summary>
        /// OpsDTO marks every string except VorgangsId with ?, so in a nullable-aware context the
        /// compiler treats VorgangsId as the one member expected to be non-null; at run time the
        /// annotation enforces nothing, and a missing value still deserialises as null.
        /// </summary>
        public string? Id { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? OpsKey { get; set; }
        public string? OpsText { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class OpsSearchResponse
    {
        public string Id { get; set; }
        public System.Collections.Generic.ICollection<OpsDTO> OpsListe { get; set; }
        public PagingDTO PageInformation { get; set; }
    }

    public partial class VdpResponse
    {
        /// <summary>
        /// DatumBeauftragung is the only date among these plain DTOs; as a nullable DateTimeOffset
        /// it stays null when absent.
        /// </summary>
        public System.DateTimeOffset? DatumBeauftragung { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        /// <summary>
        /// Pruefgegenstaende is a collection of bare strings, not DTOs, and like the other lists it
        /// is null unless the payload supplies it.
        /// </summary>
        public System.Collections.Generic.ICollection<string> Pruefgegenstaende { get; set; }
        public string PruefungOrt { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }

    public partial class ZeDTO
    {
        /// <summary>
        /// ZeDTO uses the same annotation pattern as OpsDTO: every string is nullable-annotated
        /// except VorgangsId.
        /// </summary>
        public string? Id { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
        public string? ZeKey { get; set; }
        public string? ZeText { get; set; }
    }

    public partial class ZeSearchResponse
    {
        public string Id { get; set; }
        public PagingDTO PageInformation { get; set; }
        public System.Collections.Generic.ICollection<ZeDTO> ZeListe { get; set; }
    }

}
