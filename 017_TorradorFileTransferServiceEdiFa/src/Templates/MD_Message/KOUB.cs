using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// Remittance advice (ZKR)
    /// </summary>
    /// <remarks>
    ///     [Segment] CUX-Segment (M 1) (Basiswährung immer NW)
    ///     [Segment group] KOS-Segment-Group (1 KOS + 10 TXT, M 1) KASSENZAHNAERZTLICHE SAMMELRECHNUNG
    ///     [Segment] FHL-Segment (CX 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "KOUB")]
    public class KOUB : BaseMessage<KOUB, tEvrara301KOUB>
    {
        /// <summary>
        /// Gets or Sets CUX
        /// </summary>
        /// <remarks>
        ///     [M] CUX-Segment
        /// </remarks>
        [Pos(5)]
        [DataMember]
        public CUX CUX { get; set; }

        /// <summary>
        /// Gets or Sets KOS
        /// </summary>
        /// <remarks>
        ///     [M] KOS-Segment
        /// </remarks>
        [Required]
        [Pos(6)]
        [DataMember]
        public KOS KOS { get; set; }

        /// <summary>
        /// Gets or Sets TXTs
        /// </summary>
        /// <remarks>
        ///     [C] 10 TXT-Segment
        /// </remarks>
        [Pos(7)]
        [ListCount(10)]
        [DataMember]
        public List<TXT> TXTs { get; set; }

        /// <summary>
        /// [C] 200 FHL-Segment
        /// </summary>
        [Pos(8)]
        [ListCount(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }

        /// <summary>
        /// [M] UNT-Segment (M 1)
        /// </summary>
        [Pos(9)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
