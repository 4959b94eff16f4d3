/*
 * Declares JSON data contracts for Newtonsoft.Json, each tied to a VorgangsId: five Antwort
 * classes that declare the same properties under the same JSON names, and one Begehung class with
 * a smaller set. The classes are plain get/set property bags with no logic, so all behaviour comes
 * from the attributes. Optional members are left out of the output when null and skipped on input
 * when null. Members marked Required.Always make the serializer throw if they are missing or null.
 * The Antwort types are unrelated C# classes, so moving data between them takes a
 * property-by-property copy or a JSON round trip, which works because their names and rules match.
 */
namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class AntwortUpdateRequestV7
    {
        /// <summary>
        /// Optional text. Required.Default lets the JSON omit it or send null, and
        /// NullValueHandling.Ignore leaves the key out of the output when the property is null, so
        /// a reader cannot tell a null value from a missing one.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        /// <summary>
        /// Each Begruendung string and its Dat partner are independent properties. Nothing here
        /// checks that a text is set only when its date is, so any mix of null and non-null values
        /// serializes.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }

        /// <summary>
        /// A nullable DateTimeOffset keeps the offset carried in the JSON value. When it is null
        /// the key is dropped on write, and a JSON null on read leaves the property at its current
        /// value, which is null for a fresh instance.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }

        /// <summary>
        /// The Eins, Zwei and Drei properties form three groups of the same shape: a date, an
        /// answer date, a reason text and a bool. The Eins group sits between the Drei and Zwei
        /// groups because members follow the alphabetical order of their JSON names.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminZweiDat { get; set; }

        /// <summary>
        /// bool? has three states. false is written as "ergebnisTerminDrei": false, but null drops
        /// the key, so code that reads the JSON back must treat a missing key as null, not as
        /// false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        /// <summary>
        /// Id is optional, unlike VorgangsId below. An object built without an Id serializes with
        /// no "id" key at all.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// The organisation ids are plain strings with no format check in this class. An empty
        /// string is still written out as "", because NullValueHandling.Ignore drops only null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// TerminDreiDat, TerminEinsDat and TerminZweiDat are all nullable and optional here, so
        /// none of them has to be present for deserialization to succeed.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminZweiDat { get; set; }

        /// <summary>
        /// Required.Always makes deserialization throw a JsonSerializationException when
        /// "vorgangsId" is missing or null, and serialization throws when the property is null.
        /// AllowEmptyStrings = true lets DataAnnotations validation accept "". For example, {
        /// VorgangsId = "", ErgebnisTerminEins = false } with everything else null serializes to
        /// {"ergebnisTerminEins":false,"vorgangsId":""}.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("vorgangsId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

}

namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class AntwortResponseV9
    {
        /// <summary>
        /// Uses the same JSON names and null rules as AntwortUpdateRequestV7, so JSON written from
        /// one of these Antwort classes can be read into another. The C# types are unrelated,
        /// though, and need an explicit copy.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }

        /// <summary>
        /// Dates are DateTimeOffset rather than DateTime, so an offset in the JSON string, such as
        /// +02:00, is kept on read and written back with the value.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminZweiDat { get; set; }

        /// <summary>
        /// A JSON null for "ergebnisTerminDrei" and a missing key give the same result after
        /// deserialization. Only true or false in the JSON sets the property.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        /// <summary>
        /// Id and VorgangsId are separate keys. Id may be null and dropped; VorgangsId may not.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminDreiDat { get; set; }

        /// <summary>
        /// TerminEinsDat is nullable here, so a JSON object without "terminEinsDat" deserializes
        /// without error. BegehungResponseV7 differs: there the same key is required.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminZweiDat { get; set; }

        /// <summary>
        /// Setting VorgangsId to null and serializing throws instead of writing null, so at least
        /// an empty string has to be assigned before writing.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("vorgangsId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

}

namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class BegehungResponseV7
    {
        /// <summary>
        /// Required.Always on a non-nullable DateTimeOffset means the JSON must carry
        /// "datumDerAnkuendigung" with a non-null value, or deserialization throws. In C# the
        /// property can never be null, so the DataAnnotations Required check always passes. An
        /// object whose date was never set serializes default(DateTimeOffset), the minimum value
        /// with zero offset, without error. System.DateTimeOffset resolves through the namespace's
        /// alias to global::System.DateTimeOffset.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("datumDerAnkuendigung", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset DatumDerAnkuendigung { get; set; }

        /// <summary>
        /// Id and the organisation ids follow the same optional, null-dropping rules as in the
        /// Antwort classes.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        /// <summary>
        /// RueckmeldungBis is optional and nullable. Nothing in this class relates it to the other
        /// dates, so it may fall before or after any Termin date.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("rueckmeldungBis", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> RueckmeldungBis { get; set; }

        [global::Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// TerminDreiDat and TerminZweiDat stay optional while TerminEinsDat below is required, so
        /// a payload that deserializes has at least that one Termin date.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<System.DateTimeOffset> TerminDreiDat { get; set; }

        /// <summary>
        /// Unlike in the Antwort classes, TerminEinsDat here is a required, non-nullable
        /// DateTimeOffset, and a JSON object without "terminEinsDat" or with null there fails
        /// deserialization. Copying it into an Antwort class's nullable TerminEinsDat converts
        /// implicitly; copying the other way needs a null check or .Value.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminEinsDat", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset TerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<System.DateTimeOffset> TerminZweiDat { get; set; }

        /// <summary>
        /// VorgangsId carries the same required, empty-allowed rule as in the Antwort classes.
        /// Together with the two required dates, it is what must be present for deserialization to
        /// succeed.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("vorgangsId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

}

namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class AntwortResponseV8
    {
        /// <summary>
        /// Ablehnungsgrund is not tied to the Ergebnis flags in this class. Setting it while every
        /// Ergebnis value is true still serializes without complaint.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }

        /// <summary>
        /// The Antwort...Dat properties are separate from the Termin...Dat properties further down.
        /// Both may be set, either may be null, and this class never compares them.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminZweiDat { get; set; }

        /// <summary>
        /// When copying between Antwort classes, assign the bool? values directly. Turning null
        /// into false through GetValueOrDefault would add a false-valued key to output that had
        /// none before.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminDreiDat { get; set; }

        /// <summary>
        /// A JSON string that cannot be converted to a DateTimeOffset makes deserialization throw
        /// for this property, rather than leaving it null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminZweiDat { get; set; }

        /// <summary>
        /// Validator.ValidateObject with DataAnnotations catches a null VorgangsId before
        /// serialization, raising a ValidationException instead of a JsonSerializationException.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("vorgangsId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

}

namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class AntwortUpdateRequestV8
    {
        /// <summary>
        /// The JSON contract matches AntwortUpdateRequestV7 and AntwortUpdateRequestV9 member for
        /// member. Changing one property's name or required rule here breaks that match unless the
        /// same change is made in each of them.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }

        /// <summary>
        /// An answer date can be sent without its reason text or Ergebnis flag. Each property is
        /// written or dropped by its own null check.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminZweiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        /// <summary>
        /// Sending "ergebnisTerminEins": null in JSON leaves the property null, the same as leaving
        /// the key out, because NullValueHandling.Ignore skips null values on read.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        /// <summary>
        /// An instance serialized without an id produces JSON with no "id" key. Nothing in this
        /// class requires one.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminDreiDat { get; set; }

        /// <summary>
        /// TerminEinsDat is optional here although it is required in BegehungResponseV7, so a
        /// payload without "terminEinsDat" is still accepted.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminZweiDat { get; set; }

        /// <summary>
        /// vorgangsId is checked on read and write alike: a missing key or JSON null raises on
        /// deserialize, and a null property raises on serialize.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("vorgangsId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

}

namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class AntwortUpdateRequestV9
    {
        /// <summary>
        /// The reason text has no declared length limit, so neither DataAnnotations validation nor
        /// the JSON handling rejects a long value.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ablehnungsgrund", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ablehnungsgrund { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }

        /// <summary>
        /// The three answer dates may come in any order relative to each other. Nothing here sorts
        /// or compares them.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("antwortTerminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiBegruendung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }

        [global::Newtonsoft.Json.JsonProperty("antwortTerminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> AntwortTerminZweiDat { get; set; }

        /// <summary>
        /// This class cannot send an explicit JSON null for an Ergebnis value: a null property is
        /// omitted, and the output simply lacks the key.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminDrei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminEins", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ergebnisTerminZwei", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// An instance that has only VorgangsId = "x" set serializes to the single-key object
        /// {"vorgangsId":"x"}.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("terminDreiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminDreiDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminEinsDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminEinsDat { get; set; }

        [global::Newtonsoft.Json.JsonProperty("terminZweiDat", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Nullable<global::System.DateTimeOffset> TerminZweiDat { get; set; }

        /// <summary>
        /// Two checks apply. Newtonsoft.Json enforces Required.Always during serialization and
        /// deserialization. The DataAnnotations Required check applies only when code runs
        /// validation, and it passes "" because of AllowEmptyStrings = true.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("vorgangsId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }

}
