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
    /// ZPR Zahlungsempfehlung
    /// </summary>
    [Serializable()]
    [Segment("ZPR")]
    public class ZPR : EdiSegmentBaseSegment<ZPR, tEvrara301SegmentZPR>
    {
        /// <summary>
        /// DE8310 Rechnungsbetrag zur Zahlung angewiesen M n1..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("8310", typeof(EDIFACT_N))]
        [Pos(1)]
        public string RechnungsbetragZurZahlungAngewiesen_01 { get; set; }
        /// <summary>
        /// DE8311 Pruefungsvermerk M an..2
        /// </summary>
        [Required]
        [StringLength(2)]
        [DataElement("8311", typeof(EDIFACT_AN))]
        [Pos(2)]
        public string Pruefungsvermerk_02 { get; set; }
        /// <summary>
        /// DE8312 Honorarsumme, neu berechnet C n1..8
        /// </summary>
        [StringLength(1, 8)]
        [DataElement("8312", typeof(EDIFACT_N))]
        [Pos(3)]
        public string HonorarsummeNeuBerechnet_03 { get; set; }
        /// <summary>
        /// DE8313 Pauschale, neu berechnet C n1..8
        /// </summary>
        [StringLength(1, 8)]
        [DataElement("8313", typeof(EDIFACT_N))]
        [Pos(4)]
        public string PauschaleNeuBerechnet_04 { get; set; }
    }
}
