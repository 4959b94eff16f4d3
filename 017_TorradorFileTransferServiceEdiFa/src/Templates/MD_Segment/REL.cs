/*
 * Describes the REL segment as six required string data elements. Their attributes give each
 * element's position, identifier, EDIFACT type and length for EdiFabric parsing and validation,
 * and the generic base ties the segment to the database row type tEvrara301SegmentREL. Equality is
 * by value over those six strings and works against another REL or against a tEvrara301SegmentREL
 * row with the same property names, so a parsed segment can be matched to a stored one. The object
 * overload picks whichever of the two comparisons fits the argument.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// REL Segment Rechnung an die KK
    /// </summary>
    [Serializable()]
    [Segment("REL")]
    public class REL : EdiSegmentBaseSegment<REL, tEvrara301SegmentREL>, IEquatable<REL>, IEquatable<tEvrara301SegmentREL>
    {
        /// <summary>
        /// DE3580 Rechnungsnummer M an1..20
        /// </summary>
        [Required]
        [StringLength(1, 20)]
        [DataElement("3580", typeof(EDIFACT_AN))]
        [Pos(1)]
        public string Rechnungsnummer_01 { get; set; }
        /// <summary>
        /// DE3581 Rechnungsbetrag M n1..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("3581", typeof(EDIFACT_N))]
        [Pos(2)]
        public string Rechnungsbetrag_02 { get; set; }
        /// <summary>
        /// DE3582 Rechnungsart M an..2
        /// </summary>
        [Required]
        [StringLength(2)]
        [DataElement("3582", typeof(EDIFACT_AN))]
        [Pos(3)]
        public string Rechnungsart_03 { get; set; }
        /// <summary>
        /// DE3583 Rechnungsbetrag zur Zahlung angewiesen M n1..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("3583", typeof(EDIFACT_N))]
        [Pos(4)]
        public string RechnungsbetragZurZahlungAngewiesen_04 { get; set; }
        /// <summary>
        /// DE3584 Davon verwendeter Betrag für Aufrechnung M n1..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("3584", typeof(EDIFACT_N))]
        [Pos(5)]
        public string DavonVerwendeterBetragFuerAufrechnung_05 { get; set; }
        /// <summary>
        /// DE3585 KH-internes Kennzeichen des Versicherten M an1..15
        /// </summary>
        [Required]
        [StringLength(1, 15)]
        [DataElement("3585", typeof(EDIFACT_AN))]
        [Pos(6)]
        public string KHInternesKennzeichenDesVersicherten_06 { get; set; }

        /// <summary>
        /// Two REL instances are equal when all six elements match as strings, which is ordinal and
        /// case-sensitive, so an amount of "1234" differs from "01234" even though the numbers
        /// agree; null fields on both sides count as equal.
        /// </summary>
        public bool Equals(REL other)
        {
            if (other == null)
            {
                return false;
            }

            // An instance always equals itself, so the field-by-field comparison is skipped.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Rechnungsnummer_01 == other.Rechnungsnummer_01 &&
                Rechnungsbetrag_02 == other.Rechnungsbetrag_02 &&
                Rechnungsart_03 == other.Rechnungsart_03 &&
                RechnungsbetragZurZahlungAngewiesen_04 == other.RechnungsbetragZurZahlungAngewiesen_04 &&
                DavonVerwendeterBetragFuerAufrechnung_05 == other.DavonVerwendeterBetragFuerAufrechnung_05 &&
                KHInternesKennzeichenDesVersicherten_06 == other.KHInternesKennzeichenDesVersicherten_06;
        }

        /// <summary>
        /// Compares against the stored row field by field with the same string rules as the REL
        /// overload; there is no reference shortcut because the two objects are of different types.
        /// </summary>
        public bool Equals(tEvrara301SegmentREL other)
        {
            if (other is null)
            {
                return false;
            }

            return Rechnungsnummer_01 == other.Rechnungsnummer_01 &&
                Rechnungsbetrag_02 == other.Rechnungsbetrag_02 &&
                Rechnungsart_03 == other.Rechnungsart_03 &&
                RechnungsbetragZurZahlungAngewiesen_04 == other.RechnungsbetragZurZahlungAngewiesen_04 &&
                DavonVerwendeterBetragFuerAufrechnung_05 == other.DavonVerwendeterBetragFuerAufrechnung_05 &&
                KHInternesKennzeichenDesVersicherten_06 == other.KHInternesKennzeichenDesVersicherten_06;
        }

        /// <summary>
        /// A REL argument goes to the first overload and a tEvrara301SegmentREL to the second; for
        /// null or any other type both casts give null and the result is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
                Equals(obj as REL) ||
                Equals(obj as tEvrara301SegmentREL);
        }
    }
}
