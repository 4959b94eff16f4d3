/*
 * Declares the REC segment as ten positioned string elements, mapped to tEvrara301SegmentREC
 * through EdiSegmentBaseSegment; the class adds no equality or mapping logic of its own.
 */
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Segment("REC")]
    public class REC : EdiSegmentBaseSegment<REC, tEvrara301SegmentREC>
    {
        
        /// <summary>
        /// Pos gives each element's place in the segment; elements 1 to 5 and 9 are Required, while
        /// the rest are optional and declared as nullable strings.
        /// </summary>
        [StringLength(minLength: 1, maxLength: 20)]
        [Required, Pos(1), DataElement("8110", typeof(EDIFACT_AN))]
        public string Rechnungsnummer_01 { get; set; }

        [StringLength(8)]
        [Required, Pos(2), DataElement("8111", typeof(EDIFACT_AN))]
        public string Rechnungsdatum_02 { get; set; }
		 
        [StringLength(2)]
        [Required, Pos(3), DataElement("8112", typeof(EDIFACT_AN))]
        public string Rechnungsart_03 { get; set; }

		[StringLength(8)]
		[Required, Pos(4), DataElement("8113", typeof(EDIFACT_AN))]
		public string TagDesZugangs_04 { get; set; }
		 
        /// <summary>
        /// Numeric elements are typed EDIFACT_N for the EDI layer but held as strings, so no
        /// numeric parsing or rounding happens in this class.
        /// </summary>
        [StringLength(minLength: 1, maxLength: 10)]
        [Required, Pos(5), DataElement("8114", typeof(EDIFACT_N))]
        public string Rechnungsbetrag_05 { get; set; }
      
        [StringLength(minLength: 1, maxLength: 9)]
        [Pos(6), DataElement("8115", typeof(EDIFACT_AN))]
        public string? DebitorenKontonrDesKrankenhauses_06 { get; set; }
        [StringLength(minLength: 1, maxLength: 20)]
        [Pos(7), DataElement("8116", typeof(EDIFACT_AN))]
        public string? ReferenznummerDesKrankenhauses_07 { get; set; }
        [StringLength(9)]
        [Pos(8), DataElement("8117", typeof(EDIFACT_AN))]
        public string? IKDesKrankenhausesFuerZahlungsweg_08 { get; set; }

		  /// <summary>
		  /// Honorarsumme is mandatory, while Pauschale at position 10 may be left null.
		  /// </summary>
		  [StringLength(minLength:1, maxLength: 8)]
		  [Required, Pos(9), DataElement("8118", typeof(EDIFACT_N))]
		  public string Honorarsumme_09 { get; set; }

		  [StringLength(minLength: 1, maxLength: 8)]
		  [Pos(10), DataElement("8119", typeof(EDIFACT_N))]
		  public string? Pauschale_10 { get; set; }
	 }
}
