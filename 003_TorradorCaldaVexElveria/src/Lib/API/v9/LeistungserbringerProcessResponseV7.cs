/*
 * Carries one Leistungserbringer process record as a flat set of optional values that
 * Newtonsoft.Json fills from JSON and writes back to JSON; the class has no logic, validation or
 * constructor of its own. Each of its 56 properties is bound to one camelCase key by its
 * JsonProperty attribute, and all of them are nullable, so a key that is absent or null leaves its
 * property null. When the object is serialized, null properties are dropped instead of being
 * written as null. Three members are tied to the V7 generation: Bearbeiter (UserMetaDataDTOV7),
 * DocumentList (PortalFileDTOV7 items) and FristStatus
 * (LeistungserbringerProcessResponseV7FristStatus). VariableDaten uses the unversioned
 * KeyValueDTO.
 */
#nullable enable

namespace Torrador.CaldaVex.Elveria.Lib.API.v9 {

    using System = global::System;

    /// <summary>
    /// Leistungserbringerprozess als Response-Objekt
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeistungserbringerProcessResponseV7   {
        /// <summary>
        /// Every property repeats Required.Default combined with NullValueHandling.Ignore. Together
        /// they mean a key may be missing or null on input without an error, and a null value
        /// produces no key on output. Example: reading {"abschlussAm": null} leaves AbschlussAm
        /// null, and serializing that object again emits no abschlussAm key at all. Switching
        /// Required to AllowNull or Always would instead make a missing key throw during
        /// deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("abschlussAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? AbschlussAm { get; set; }

        /// <summary>
        /// String values are stored exactly as received, with no length, pattern or trimming rule
        /// applied anywhere in the class. Because only null is suppressed, an empty string is still
        /// written out as a key.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("aktenzeichen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Aktenzeichen { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("arztnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Arztnummer { get; set; }

        /// <summary>
        /// Properties follow the alphabetical order of their JSON keys, which puts AufenthaltBis
        /// before AufenthaltVon. Newtonsoft writes members in declaration order by default, so
        /// moving them changes the order of keys in the output but not how input keys are matched.
        /// No check ties the two dates together, so a Von after Bis, or only one of them set, is
        /// accepted as is.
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
        /// Bearbeiter is a nested object that is deserialized with the attributes of
        /// UserMetaDataDTOV7. If the key is absent or null, the whole object is null, so readers of
        /// its members must check it first.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("bearbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UserMetaDataDTOV7? Bearbeiter { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bearbeitungsStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? BearbeitungsStatus { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bereich", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Bereich { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("betreff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Betreff { get; set; }

        /// <summary>
        /// The wire key is all lower case here and for updatedat, unlike the camelCase of the other
        /// keys. The attribute string, not the C# name, decides the key that is written, so
        /// renaming the property leaves the JSON unchanged while editing the string changes it.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("createdat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Createdat { get; set; }

        /// <summary>
        /// Because the declared type is the ICollection interface, Newtonsoft creates a
        /// List&lt;PortalFileDTOV7&gt; when reading. An empty JSON array therefore yields an empty
        /// list, not null, and that empty list is written back as "documentList": [] since only
        /// null is suppressed. Code using this property has to treat null (key absent) and empty
        /// (no documents sent) as separate cases.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("documentList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PortalFileDTOV7>? DocumentList { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? EntlassendeFachabteilungKey { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("entlassendeFachabteilungName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? EntlassendeFachabteilungName { get; set; }

        /// <summary>
        /// Timestamps use DateTimeOffset, so the offset carried in the JSON date string is kept
        /// with the value rather than folded into local time. Under its default settings,
        /// Newtonsoft writes the value back as an ISO 8601 string with that offset.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("exportiertAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportiertAm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("externeVorgangsNummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ExterneVorgangsNummer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("freiText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? FreiText { get; set; }

        /// <summary>
        /// StringEnumConverter makes FristStatus travel as the enum member name rather than its
        /// number. A name that LeistungserbringerProcessResponseV7FristStatus does not define makes
        /// deserialization throw a JsonSerializationException, which fails the whole response. A
        /// missing or null key just leaves FristStatus null. A new status value in the payload
        /// therefore needs a matching enum member before it can be read.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("fristStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LeistungserbringerProcessResponseV7FristStatus? FristStatus { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("geburtsdatum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Geburtsdatum { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gesperrtAm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? GesperrtAm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hauptAttributWert", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? HauptAttributWert { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// Identifier values such as KasseIkNummer are plain strings, so no numeric range or
        /// overflow applies. Leading zeros in a JSON string value are kept unchanged through a
        /// round trip.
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
        /// VariableDaten holds open-ended KeyValueDTO entries, the one element type that the V8
        /// response shares unchanged. Like DocumentList, it is read into a List, so the entries
        /// keep the order in which they were sent, and equal entries are all kept rather than
        /// merged.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("variableDaten", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyValueDTO>? VariableDaten { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsArt { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsArtTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? VorgangsArtTyp { get; set; }

        /// <summary>
        /// VorgangsFristEnde and FristStatus are separate values taken straight from the payload.
        /// The class derives neither from the other, so they can disagree and nothing here
        /// reconciles them.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("vorgangsFristEnde", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? VorgangsFristEnde { get; set; }

        /// <summary>
        /// VorgangsId, ExterneVorgangsNummer and KasseVorgangsNummer are three independent keys.
        /// None is required, and this class checks no uniqueness or relation between them.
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
        /// The Wiedervorlage pair is ordered like the Aufenthalt pair, with Bis before Von by key
        /// name. Likewise, either date may be set without the other.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageBis { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wiedervorlageVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? WiedervorlageVon { get; set; }
    
    }

}
