using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// Invoice and cost comparison (RACH)
    /// </summary>
    /// <remarks>
    ///     [Segment] STA-Segment (R 99) Rechnungsstatus
    ///     [Segment] CUX-Segment (M 1) (Basiswährung immer NW)
    ///     [Segment] REC-Segment (M 1) Rechnungsinformationen für Auftragsvergabe-nverfahren
    ///     [Segment] ZLG-Segment (C 1) (KZV (KZV->KZBV) AUFTRAGSVERGABEVERFAHREN)
    ///     [Segment] FAB-Segment (M 30) Kassenfabrikat MIT VORTRAG BEI MEHRERPALTRECHNUNG
    ///     [Segment group] ENT-Segment-Group (1 ENT + 1 RED + 1 REL + 9 FAB + 199 LZB, M 399) HInweiszeile
    ///     [Segment] FHL-Segment (C 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "RECH")]
    public class RECH : BaseMessage<RECH, tEvrara301RECH>
    {
        /// <summary>
        /// Gets or Sets STAs
        /// </summary>
        /// <remarks>
        ///     [M] 99 STA-Segments
        /// </remarks>
        [Required]
        [ListCount(99)]
        [Pos(5)]
        [DataMember]
        public List<STA> STAs { get; set; }

        /// <summary>
        /// Gets or Sets CUX
        /// </summary>
        /// <remarks>
        ///     [M] CUX-Segment 1
        /// </remarks>
        [Required]
        [Pos(6)]
        [DataMember]
        public CUX CUX { get; set; }

        /// <summary>
        /// Gets or Sets REC
        /// </summary>
        /// <remarks>
        ///     [M] REC-Segment
        /// </remarks>
        [Required]
        [Pos(7)]
        [DataMember]
        public REC REC { get; set; }

        /// <summary>
        /// Gets or Sets ZLG
        /// </summary>
        /// <remarks>
        ///     [C] ZLG-Segment
        /// </remarks>
        [Pos(8)]
        [DataMember]
        public ZLG ZLG { get; set; }

        /// <summary>
        /// Gets or Sets FABs
        /// </summary>
        /// <remarks>
        ///     [M] 30 FAB-Segment
        /// </remarks>
        [Required]
        [Pos(9)]
        [ListCount(30)]
        [DataMember]
        public List<FAB> FABs { get; set; }

        /// <summary>
        /// Gets or Sets ENTs
        /// </summary>
        /// <remarks>
        ///     [M] 399 ENT-Segment-Group (from ENT-Segment (M 1))
        /// </remarks>
        [Required]
        [Pos(10)]
        [ListCount(399)]
        [DataMember]
        public List<ENT> ENTs { get; set; }

        /// <summary>
        /// [C] 200 FHL-Segment
        /// </summary>
        [Pos(11)]
        [ListCount(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }

        /// <summary>
        /// [M] UNT-Segment (M 1)
        /// </summary>
        [Pos(12)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
