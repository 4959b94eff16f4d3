using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// Invoice for prosthesis (ZGV)
    /// </summary>
    /// <remarks>
    ///     [Segment] TXT-Segment (C 10) HZV-Verträge: TXT-Block bei Korrekturrechnung mit Klarschrift-Fehlerliste
    ///     [Segment] FHL-Segment (CX 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "MBEG")]
    public class MBEG : BaseMessage<MBEG, tEvrara301MBEG>,
        IAnfmMbegMessage, IEdiItem
    {
        /// <summary>
        /// Gets or Sets TXTs
        /// </summary>
        /// <remarks>
        ///     [C] 10 TXT-Segment
        /// </remarks>
        [Pos(5)]
        [ListCount(10)]
        [DataMember]
        public List<TXT> TXTs { get; set; }

        /// <summary>
        /// [C] 200 FHL-Segment
        /// </summary>
        [Pos(6)]
        [ListCount(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }

        /// <summary>
        /// [M] UNT-Segment (M 1)
        /// </summary>
        [Pos(7)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
