using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// UWD Überweisungsinformation
    /// Rechnungsbetrag-Summe, Rechungsbetrag zur Zahlung angewiesen, IK des Krankenhauses 
    /// für Zahlungsweg, Sammelbelegnummer
    /// </summary>
    [Serializable()]
    [Segment("UWD")]
    public class UWD : EdiSegmentBaseSegment<UWD, tEvrara301SegmentUWD>
    {
        /// <summary>
        /// DE2564 Rechnungsbetrag-Summe M n1..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("2564", typeof(EDIFACT_N))]
        [Pos(1)]
        public string RechungsbetragSumme_01 { get; set; }
        /// <summary>
        /// DE2565 Rechungsbetrag zur Zahlung angewiesen M n1..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("2565", typeof(EDIFACT_N))]
        [Pos(2)]
        public string RechungsbetragZurZahlungAngewiesen_02 { get; set; }
        /// <summary>
        /// DE2566 IK des Krankenhauses für Zahlungsweg C an9
        /// </summary>
        [StringLength(9)]
        [DataElement("2566", typeof(EDIFACT_AN))]
        [Pos(3)]
        public string IKDesKrankenhausesFuerZahlungsweg_03 { get; set; }
        /// <summary>
        /// DE2567 Sammelbelegnummer M an..10
        /// </summary>
        [Required]
        [StringLength(1, 10)]
        [DataElement("2567", typeof(EDIFACT_AN))]
        [Pos(4)]
        public string Sammelbelegnummer_04 { get; set; }
    }
}
