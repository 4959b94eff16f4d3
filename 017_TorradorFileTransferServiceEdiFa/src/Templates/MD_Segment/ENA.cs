/*
 * Models the ENA segment as fourteen positional data elements. Each element is a string whose
 * EDIFACT element id, character class and allowed length come from its attributes, and four of
 * them are marked required. Equality is defined element by element, both against another ENA and
 * against the stored tEvrara301SegmentENA, so a parsed segment can be matched with an existing
 * database row. Elements of the numeric class, such as Punktzahl_06 or Entgeltbetrag_08, are still
 * held as text, so every comparison is textual and "050" differs from "50".
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using System;
using System.Linq.Expressions;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Attributes;
using Torrador.FileTransfer.Service.EdiFact.Extensions;
using System.Collections.Concurrent;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// ENAEdiFabricEDIFACTsegment
    /// </summary>
    [Serializable]
    [Segment("ENA")]
    public class ENA : EdiSegmentBaseSegment<ENA, tEvrara301SegmentENA>,
        IEquatable<ENA>,
        IEquatable<tEvrara301SegmentENA>

    {
        /// <summary>
        /// Entgeltart_01 (position 1, id 4405)
        /// </summary>
        [Pos(1)]
        [Required]
        [StringLength(8)]
        [DataElement("4405", typeof(EDIFACT_AN))]
        public string Entgeltart_01 { get; set; }
        
        /// <summary>
        /// ZusatzkennzeichenEbm_02 (position 2, id 4406)
        /// </summary>
        [Pos(2)]
        [StringLength(3)]
        [DataElement("4406", typeof(EDIFACT_AN))]
        public string ZusatzkennzeichenEbm_02 { get; set; }

        /// <summary>
        /// Abrechnungsbegruendung_03 (position 3, id 4408)
        /// </summary>
        [Pos(3)]
        [StringLength(1, 70)]
        [DataElement("4408", typeof(EDIFACT_AN))]
        public string Abrechnungsbegruendung_03 { get; set; }
        
        /// <summary>
        /// InHonorarsummeFuerPauschaleEnthalten_04 (position 4, id 4409)
        /// </summary>
        [Pos(4)]
        [StringLength(1)]
        [DataElement("4409", typeof(EDIFACT_AN))]
        public string InHonorarsummeFuerPauschaleEnthalten_04 { get; set; }
        
        /// <summary>
        /// TagDerBehandlung_05 (position 5, id 4410)
        /// </summary>
        [Pos(5)]
        [Required]
        [StringLength(8)]
        [DataElement("4410", typeof(EDIFACT_AN))]
        public string TagDerBehandlung_05 { get; set; }
        
        /// <summary>
        /// Punktzahl_06 (position 6, id 4411)
        /// </summary>
        [Pos(6)]
        [StringLength(1, 6)]
        [DataElement("4411", typeof(EDIFACT_N))]
        public string Punktzahl_06 { get; set; }
        
        /// <summary>
        /// Punktwert_07 (position 7, id 4412)
        /// </summary>
        [Pos(7)]
        [StringLength(1, 8)]
        [DataElement("4412", typeof(EDIFACT_N))]
        public string Punktwert_07 { get; set; }
        
        /// <summary>
        /// Entgeltbetrag_08 (position 8, id 4413)
        /// </summary>
        [Pos(8)]
        [Required]
        [StringLength(1, 10)]
        [DataElement("4413", typeof(EDIFACT_N))]
        public string Entgeltbetrag_08 { get; set; }
        
        /// <summary>
        /// Entgeltanzahl_09 (position 9, id 4414)
        /// </summary>
        [Pos(9)]
        [Required]
        [StringLength(1, 3)]
        [DataElement("4414", typeof(EDIFACT_N))]
        public string Entgeltanzahl_09 { get; set; }
        
        /// <summary>
        /// Doppeluntersuchung_10 (position 10, id 4415)
        /// </summary>
        [Pos(10)]
        [StringLength(1)]
        [DataElement("4415", typeof(EDIFACT_AN))]
        public string Doppeluntersuchung_10 { get; set; }
        
        /// <summary>
        /// Teammitgliedsidentifikation_11 (position 11, id 4416)
        /// </summary>
        [Pos(11)]
        [StringLength(9)]
        [DataElement("4416", typeof(EDIFACT_AN))]
        public string Teammitgliedsidentifikation_11 { get; set; }
        
        /// <summary>
        /// Teamebene_12 (position 12, id 4417)
        /// </summary>
        [Pos(12)]
        [StringLength(2)]
        [DataElement("4417", typeof(EDIFACT_AN))]
        public string Teamebene_12 { get; set; }
        
        /// <summary>
        /// GennummerCodiert_13 (position 13, id 4418)
        /// </summary>   
        [Pos(13)]
        [StringLength(12)]
        [DataElement("4418", typeof(EDIFACT_AN))]
        public string GennummerCodiert_13 { get; set; }
        
        /// <summary>
        /// AnzahlGennummer_14 (position 14, id 4419)
        /// </summary>
        [Pos(14)]
        [StringLength(1, 3)]
        [DataElement("4419", typeof(EDIFACT_AN))]
        public string AnzahlGennummer_14 { get; set; }

        /// <summary>
        /// Uses Equals for the four required elements, which must therefore be non-null on this
        /// instance. The optional elements use the string == operator, which treats two nulls as
        /// equal and otherwise compares by ordinal value.
        /// </summary>
        public bool Equals(ENA other)
        {
            if (other == null)
            {
                return false;
            }

            // Same-instance shortcut that skips the fourteen comparisons.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Matching is exact text: Entgeltbetrag_08 "1250" against "01250" is unequal, and a
            // trailing space in Abrechnungsbegruendung_03 also breaks the match.
            return
                Entgeltart_01.Equals(other.Entgeltart_01) &&
                ZusatzkennzeichenEbm_02 == other.ZusatzkennzeichenEbm_02 &&
                Abrechnungsbegruendung_03 == other.Abrechnungsbegruendung_03 &&
                InHonorarsummeFuerPauschaleEnthalten_04 == other.InHonorarsummeFuerPauschaleEnthalten_04 &&
                TagDerBehandlung_05.Equals(other.TagDerBehandlung_05) &&
                Punktzahl_06 == other.Punktzahl_06 &&
                Punktwert_07 == other.Punktwert_07 &&
                Entgeltbetrag_08.Equals(other.Entgeltbetrag_08) &&
                Entgeltanzahl_09.Equals(other.Entgeltanzahl_09) &&
                Doppeluntersuchung_10 == other.Doppeluntersuchung_10 &&
                Teammitgliedsidentifikation_11 == other.Teammitgliedsidentifikation_11 &&
                Teamebene_12 == other.Teamebene_12 &&
                GennummerCodiert_13 == other.GennummerCodiert_13 &&
                AnzahlGennummer_14 == other.AnzahlGennummer_14;
        }

        /// <summary>
        /// Applies the same element-by-element rules to the stored entity, with no reference
        /// shortcut since the operands have different types; a null other gives false.
        /// </summary>
        public bool Equals(tEvrara301SegmentENA other)
        {
            if (other == null)
            {
                return false;
            }

            // All fourteen elements must match, so a row that differs only in an optional element
            // such as Teamebene_12 is treated as a different ENA.
            return
                Entgeltart_01.Equals(other.Entgeltart_01) &&
                ZusatzkennzeichenEbm_02 == other.ZusatzkennzeichenEbm_02 &&
                Abrechnungsbegruendung_03 == other.Abrechnungsbegruendung_03 &&
                InHonorarsummeFuerPauschaleEnthalten_04 == other.InHonorarsummeFuerPauschaleEnthalten_04 &&
                TagDerBehandlung_05.Equals(other.TagDerBehandlung_05) &&
                Punktzahl_06 == other.Punktzahl_06 &&
                Punktwert_07 == other.Punktwert_07 &&
                Entgeltbetrag_08.Equals(other.Entgeltbetrag_08) &&
                Entgeltanzahl_09.Equals(other.Entgeltanzahl_09) &&
                Doppeluntersuchung_10 == other.Doppeluntersuchung_10 &&
                Teammitgliedsidentifikation_11 == other.Teammitgliedsidentifikation_11 &&
                Teamebene_12 == other.Teamebene_12 &&
                GennummerCodiert_13 == other.GennummerCodiert_13 &&
                AnzahlGennummer_14 == other.AnzahlGennummer_14;

        }

        public override bool Equals(object obj)
        {
            // Lets a parsed ENA be compared directly with a stored tEvrara301SegmentENA; any other
            // type yields false.
            return (obj is ENA i && Equals(i)) ||
                   (obj is tEvrara301SegmentENA o && Equals(o)) ||
                   false;
        }
    }
}
