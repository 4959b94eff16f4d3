/*
 * Holds one process row built on tEvraraAbstractBaseTable. It carries number, name, place, date,
 * deadline and status fields, with the hospital's own handling fields at the end. KhFallNr,
 * VorgangsId and VorgangsStatus are required strings, and ObjectId is also declared required, so
 * every object initializer must assign these four. Every other field is nullable and may stay
 * unset.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLEProcess : tEvraraAbstractBaseTable
    {
        public DateTime? AbschlussAm { get; set; }

        public DateTime? InformationLastUpdate { get; set; }

        [MaxLength(100)]
        public string? KhIkNummer { get; set; }

        [MaxLength(100)]
        public string? Aktenzeichen { get; set; }

        [MaxLength(100)]
        public string? KhIkzAbrechnungsfall { get; set; }

        [MaxLength(100)]
        public string? KhStandortnummer { get; set; }

        /// <summary>
        /// KasseName, FreiText, Betreff, VorgangsText, DataGuid and AnmerkungKh are the only
        /// strings without a MaxLength. Every other string here stops at 5, 20, 50, 100 or 255
        /// characters.
        /// </summary>
        public string? KasseName { get; set; }

        [MaxLength(100)]
        public string? MandantIk { get; set; }

        public string? FreiText { get; set; }

        [MaxLength(100)]
        public string? EntlassendeFachabteilungName { get; set; }

        [MaxLength(100)]
        public string? EntlassendeFachabteilungKey { get; set; }

        [MaxLength(100)]
        public string? Arztnummer { get; set; }

        public DateTime? AufenthaltBis { get; set; }
        public DateTime? AufenthaltVon { get; set; }

        [MaxLength(100)]
        public string? AufnahmenNr { get; set; }

        [MaxLength(100)]
        public string? Auftragsnummer { get; set; }

        [MaxLength(100)]
        public string? Bearbeiter { get; set; }

        [MaxLength(255)]
        public string? BearbeitungsStatus { get; set; }

        [MaxLength(255)]
        public string? Bereich { get; set; }

        public string? Betreff { get; set; }
        public DateTime? Createdate { get; set; }
        public DateTime? ExportiertAm { get; set; }

        [MaxLength(100)]
        public string? ExterneVorgangsNummer { get; set; }

        [MaxLength(100)]
        public string? FristStatus { get; set; }

        public DateTime? Birthday { get; set; }
        public DateTime? GesperrtAm { get; set; }

        [MaxLength(100)]
        public string? KasseIkNummer { get; set; }

        [MaxLength(100)]
        public string? KasseVorgangsNummer { get; set; }

        /// <summary>
        /// KhFallNr is required and capped at 100 characters, so an object initializer that leaves
        /// it out does not compile.
        /// </summary>
        [MaxLength(100)]
        public required string KhFallNr { get; set; }

        [MaxLength(100)]
        public string? KVNR { get; set; }

        [MaxLength(100)]
        public string? LeIkNummer { get; set; }

        [MaxLength(100)]
        public string? LeOrganisationsId { get; set; }

        [MaxLength(255)]
        public string? MandantName { get; set; }

        [MaxLength(255)]
        public string? Nachname { get; set; }

        /// <summary>
        /// ObjectId is marked required but is nullable. An initializer has to assign it, yet
        /// assigning null is allowed, so code that reads ObjectId still needs a null check.
        /// </summary>
        [MaxLength(100)]
        public required string? ObjectId { get; set; }

        [MaxLength(100)]
        public string? OrganisationId { get; set; }

        [MaxLength(255)]
        public string? OrganisationName { get; set; }

        [MaxLength(255)]
        public string? Ort { get; set; }

        /// <summary>
        /// Only five characters are allowed: "12345" fits exactly and "123456" is one over the cap.
        /// </summary>
        [MaxLength(5)]
        public string? Plz { get; set; }

        [MaxLength(100)]
        public string? ProzessKzn { get; set; }

        [MaxLength(100)]
        public string? Titel { get; set; }
        public DateTime? Updatedate { get; set; }

        [MaxLength(100)]
        public string? Ursprung { get; set; }
        /// <summary>
        /// viewed is a nullable bool, so it has three states: true, false or unset (null).
        /// </summary>
        public bool? viewed { get; set; }

        [MaxLength(100)]
        public string? VorgangsArt { get; set; }

        [MaxLength(100)]
        public string? VorgangsArtTyp { get; set; }

        public DateTime? VorgangsFristEnde { get; set; }

        /// <summary>
        /// Required and capped at 100, the same limit as VorgangsId in tEvraraLEDocumentDescription.
        /// </summary>
        [MaxLength(100)]
        public required string VorgangsId { get; set; }

        /// <summary>
        /// VorgangsStatus is required but capped at 20 characters, far below the 255 allowed for
        /// BearbeitungsStatus. A status text longer than 20 characters fits only the latter.
        /// </summary>
        [MaxLength(20)]
        public required string VorgangsStatus { get; set; }

        public string? VorgangsText { get; set; }

        [MaxLength(100)]
        public string? VorgangsTyp { get; set; }

        [MaxLength(100)]
        public string? VorgangsUrsprung { get; set; }

        [MaxLength(255)]
        public string? Vorname { get; set; }

        [MaxLength(50)]
        public string? LeSystemVersion {get; set;}
        /// <summary>
        /// CheckInBy, CheckOutBy and ReadBy are nullable ints and stay null while no id is stored.
        /// ReadOn is the only date beside them.
        /// </summary>
        public int? CheckInBy { get; set; }
        public int? CheckOutBy { get; set; }
        public int? ReadBy { get; set; }
        public  DateTime? ReadOn { get; set; }

        // The hospital's own handling of the process (the Worker's api/LePortal state routes):
        // the process key of the update queue, the date of the last state change, the billing
        // type, the hospital's remark and whether Anlage 2 and the insurer's document are attached
        // (tEvraraLEDocumentData.Attach).
        public string? DataGuid { get; set; }
        public DateTime? Datum { get; set; }
        public int? Abrechnungsart { get; set; }
        public string? AnmerkungKh { get; set; }
        /// <summary>
        /// Anlage2Angehaengt and KvDocumentAttached are plain ints, not the Attach enum. Their
        /// values 0 and 1 match Attach.InProcess and Attach.Completed only by number, and null
        /// means no state is stored.
        /// </summary>
        public int? Anlage2Angehaengt { get; set; }
        public int? KvDocumentAttached { get; set; }
    }
}
