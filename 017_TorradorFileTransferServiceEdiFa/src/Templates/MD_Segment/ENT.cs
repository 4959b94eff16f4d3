/*
 * Describes one ENT segment of an EDIFACT message as seven positional data elements. Each element
 * is annotated for EdiFabric with its position, data element number, numeric or alphanumeric type
 * and length limits, and positions 1 to 5 are marked required. The generic base ties the class to
 * the database entity tEvrara301SegmentENT. Its equality methods compare the seven values one by
 * one, either against another ENT or against such an entity, so a parsed segment can be matched to
 * a stored row.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// The segment tag comes from nameof(ENT), so renaming the class also changes the tag this
    /// class is bound to.
    /// </summary>
    [Serializable]
    [Segment($"{nameof(ENT)}")]
    public class ENT:
        EdiSegmentBaseSegment<ENT, tEvrara301SegmentENT>,
        IEquatable<ENT>,
        IEquatable<tEvrara301SegmentENT>
    {
        /// <summary>
        /// Entgeltart (Abschlag: ABS0001, Restitution: RES0001, Rehafallkostenpauschale ET1001 bis 1003, Rehaverweildauerpauschale ET2001 bis 2003)
        /// </summary>
        [Required]
        [Pos(1)]
        [DataElement("8410", typeof(EDIFACT_AN))]  
        [StringLength(8)]
        public string Entgeltart_01 { get; set; }


        /// <summary>
        /// Entgeltbetrag
        /// </summary>
        [Required]
        [Pos(2)]
        [DataElement("8411", typeof(EDIFACT_N))]  
        [StringLength(1, 10)]
        public string Entgeltbetrag_02 { get; set; }


        /// <summary>
        /// Abrechnung von
        /// </summary>
        [Required]
        [Pos(3)]
        [DataElement("8412", typeof(EDIFACT_AN))]  
        [StringLength(8)]
        public string AbrechungVon_03 { get; set; }


        /// <summary>
        /// Abrechnung bis
        /// </summary>
        [Required]
        [Pos(4)]
        [DataElement("8413", typeof(EDIFACT_AN))]  
        [StringLength(8)]
        public string AbrechungBis_04 { get; set; }


        /// <summary>
        /// Entgeltanzahl
        /// </summary>
        [Required]
        [Pos(5)]
        [DataElement("8414", typeof(EDIFACT_N))]  
        [StringLength(1, 5)]
        public string Entgeltanzahl_05 { get; set; }


        /// <summary>
        /// Tage ohne Berechnung der physikalischen Behandlung
        /// </summary>
        [Pos(6)]
        [DataElement("8415", typeof(EDIFACT_N))]  
        [StringLength(1, 3)]
        public string TageOhneBerechnungBehandlung_06 { get; set; }


        /// <summary>
        /// Tag der Wundheilung
        /// </summary>
        [Pos(7)]
        [DataElement("8416", typeof(EDIFACT_AN))]  
        [StringLength(8)]
        public string TagDerWundheilung_07 { get; set; }



        public bool Equals(ENT other)
        {
            // A null argument is unequal rather than an error.
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Plain string == is used for all seven fields, so two nulls in the same position
            // count as equal, and every comparison is ordinal and case-sensitive.
            return Entgeltart_01 == other.Entgeltart_01 && Entgeltbetrag_02 == other.Entgeltbetrag_02 && AbrechungVon_03 == other.AbrechungVon_03 && AbrechungBis_04 == other.AbrechungBis_04 && Entgeltanzahl_05 == other.Entgeltanzahl_05 && TageOhneBerechnungBehandlung_06 == other.TageOhneBerechnungBehandlung_06 && TagDerWundheilung_07 == other.TagDerWundheilung_07;
        }


        public bool Equals(tEvrara301SegmentENT other)
        {
            if (other == null) return false;
            // The same field-by-field check runs against the entity's like-named properties; there
            // is no reference shortcut here because the two objects are of different types.
            return Entgeltart_01 == other.Entgeltart_01 && Entgeltbetrag_02 == other.Entgeltbetrag_02 && AbrechungVon_03 == other.AbrechungVon_03 && AbrechungBis_04 == other.AbrechungBis_04 && Entgeltanzahl_05 == other.Entgeltanzahl_05 && TageOhneBerechnungBehandlung_06 == other.TageOhneBerechnungBehandlung_06 && TagDerWundheilung_07 == other.TagDerWundheilung_07;
        }


        public override bool Equals(object obj)
        {
            // Dispatches on the runtime type: an ENT or a tEvrara301SegmentENT goes to the
            // matching overload, and anything else, null included, yields false.
            return obj switch
            {
                ENT segment => Equals(segment),
                tEvrara301SegmentENT entity => Equals(entity),
                _ => false
            };
        }
    }
}
