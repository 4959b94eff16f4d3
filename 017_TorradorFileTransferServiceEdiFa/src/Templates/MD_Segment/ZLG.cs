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
    /// ZLG Zuzaehlung
    /// Zuzaehlungsbetrag, Zuzahlungskennzeichen
    /// </summary>
    [Serializable()]
    [Segment("ZLG")]
    public class ZLG : EdiSegmentBaseSegment<ZLG, tEvrara301SegmentZLG>
    {
        /// <summary>
        /// DE8220 Zuzaehlungsbetrag M n1..6
        /// </summary>
        [Required]
        [StringLength(1, 6)]
        [DataElement("8220", typeof(EDIFACT_N))]
        [Pos(1)]
        public string Zuzaehlungsbetrag_01 { get; set; }
        /// <summary>
        /// DE8221 Zuzahlungskennzeichen M an1
        /// </summary>
        [Required]
        [StringLength(1)]
        [DataElement("8221", typeof(EDIFACT_AN))]
        [Pos(2)]
        public string Zuzahlungskennzeichen_02 { get; set; }
    }
}
