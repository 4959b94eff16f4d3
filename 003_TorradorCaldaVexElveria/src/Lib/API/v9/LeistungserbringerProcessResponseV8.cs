/*
 * Describes a Leistungserbringer process response as 56 optional, nullable properties that
 * Newtonsoft.Json maps to and from JSON, with no behaviour beyond storing values. Its keys, their
 * order and their serialization settings match LeistungserbringerProcessResponseV7 one for one, so
 * at this level both classes accept the same JSON keys. The only differences are the nested types:
 * Bearbeiter is a UserMetaDataDTOV8, DocumentList holds PortalFileDTOV8 items and FristStatus uses
 * LeistungserbringerProcessResponseV8FristStatus, while VariableDaten keeps the shared
 * KeyValueDTO. Keys that are missing or null leave their property null, and null properties are
 * omitted when the object is written.
 */
#nullable enable

namespace Torrador.CaldaVex.Elveria.Lib.API.v9 {

    using System = global::System;

    /// <summary>
    /// Leistungserbringerprozess als Response-Objekt
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeistungserbringerProcessResponseV8   {
        /// <summary>
        /// All properties carry the same two settings. Required.Default lets a key be absent or
        /// null without any exception, and NullValueHandling.Ignore leaves a null property out of
        /// the output. So an object with only Id and AbschlussAm set serializes to a JSON object
        /// with just the id and abschlussAm keys; every other key is missing, not null.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("abschlussAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AbschlussAm { get; set; }

        /// <summary>
        /// No member validates its input: strings are accepted whatever their length or content. An
        /// empty string is non-null, so it is written out like any other value.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("aktenzeichen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Aktenzeichen { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("arztnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Arztnummer { get; set; }

        /// <summary>
        /// Keys are declared alphabetically, which places AufenthaltBis ahead of AufenthaltVon, and
        /// Newtonsoft by default emits them in that declaration order. The two dates are
        /// independent nullable values, so a Von later than Bis, or one date without the other,
        /// passes through unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("aufenthaltBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltBis { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aufenthaltVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AufenthaltVon { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aufnahmenNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? AufnahmenNr { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("auftragsnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Auftragsnummer { get; set; }

        /// <summary>
        /// The declared types of Bearbeiter, DocumentList and FristStatus differ from those in the
        /// V7 response. Code that moves data from a V7 object into this one must handle these three
        /// members separately instead of assigning them across.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("bearbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UserMetaDataDTOV8? Bearbeiter { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bearbeitungsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? BearbeitungsStatus { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bereich", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Bereich { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("betreff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Betreff { get; set; }

        /// <summary>
        /// Createdat and Updatedat use the all-lowercase keys createdat and updatedat. This
        /// attribute string fixes the key name on output, independent of the property name.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("createdat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Createdat { get; set; }

        /// <summary>
        /// Newtonsoft fills this ICollection with a new List&lt;PortalFileDTOV8&gt;. An incoming []
        /// becomes an empty list and goes back out as [], while a missing key stays null and is
        /// left out. A round trip therefore keeps the difference between no list and an empty list.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("documentList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PortalFileDTOV8>? DocumentList { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? EntlassendeFachabteilungKey { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? EntlassendeFachabteilungName { get; set; }

        /// <summary>
        /// Dates are DateTimeOffset values, which hold the original UTC offset alongside the
        /// instant. Two values for the same instant with different offsets compare equal but keep
        /// their own offsets when written back.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("exportiertAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportiertAm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("externeVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ExterneVorgangsNummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("freiText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? FreiText { get; set; }

        /// <summary>
        /// With StringEnumConverter, the status is read and written by member name. Reading fails
        /// with a JsonSerializationException if the name is not a member of
        /// LeistungserbringerProcessResponseV8FristStatus, which aborts the whole object, not just
        /// this property. A missing or null key leaves FristStatus null without error.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("fristStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LeistungserbringerProcessResponseV8FristStatus? FristStatus { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("geburtsdatum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Geburtsdatum { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gesperrtAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? GesperrtAm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hauptAttributWert", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? HauptAttributWert { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// Kasse, Kh, Le and Mandant identifiers are stored as strings, so no numeric parsing or
        /// range limit applies. Leading zeros sent in a string survive unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("kasseIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KasseIkNummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("kasseName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KasseName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("kasseVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KasseVorgangsNummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("khFallNr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KhFallNr { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("khIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KhIkNummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("khIkzAbrechnungsfall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KhIkzAbrechnungsfall { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("khStandortnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? KhStandortnummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("kvnr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Kvnr { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("leIkNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LeIkNummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("leOrganisationsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LeOrganisationsId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mandantIk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? MandantIk { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mandantName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? MandantName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("organisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? OrganisationId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("organisationName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? OrganisationName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Ort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("plz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Plz { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("prozessKzn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProzessKzn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("titel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Titel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("updatedat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Updatedat { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ursprung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Ursprung { get; set; }

        /// <summary>
        /// VariableDaten keeps the same KeyValueDTO element type as in V7, so its entries can move
        /// between the two response versions without conversion. It is read into a List in payload
        /// order and keeps repeated entries. As with DocumentList, an empty array produces an empty
        /// list and a missing key produces null.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("variableDaten", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyValueDTO>? VariableDaten { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsArt { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsArtTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsArtTyp { get; set; }

        /// <summary>
        /// VorgangsFristEnde is not computed from FristStatus, nor the other way round. Both are
        /// taken from the payload as they are, and nothing here keeps them consistent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsFristEnde", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? VorgangsFristEnde { get; set; }

        /// <summary>
        /// Neither VorgangsId nor any other key is marked required, so an object with no identifier
        /// at all deserializes without an error.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsStatus { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsText { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsTyp { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsUrsprung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsUrsprung { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Vorname { get; set; }

        /// <summary>
        /// WiedervorlageBis and WiedervorlageVon mirror the Aufenthalt pair: key order puts Bis
        /// first. Neither date is checked against the other, and neither is required when the other
        /// is set.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageBis { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageVon { get; set; }
    
    }

}
