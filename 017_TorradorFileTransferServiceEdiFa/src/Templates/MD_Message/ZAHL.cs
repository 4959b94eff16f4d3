using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    ///     Common Refund Message
    /// </summary>
    [MessageAttribute("EDIFACT", "ZAHL")]
    [Serializable]
    public class ZAHL : BaseMessage<ZAHL, tEvrara301ZAHL>
    {

        /// <summary>
        ///     Currencies
        /// </summary>
        [Pos(5)]
        [DataMember]
        public MD_Segment.CUX CUX { get; set; }


        /// <summary>
        ///     Summary Record for the total of a data transmission
        /// </summary>
        [Required]
        [Pos(6)]
        [DataMember]
        public MD_Segment.REC REC { get; set; }


        /// <summary>
        ///     Reference specific data segment
        /// </summary>
        [Pos(7)]
        [DataMember]
        public MD_Segment.ZLG ZLG { get; set; }


        /// <summary>
        ///     Payment details specific data segment
        /// </summary>
        [Required]
        [Pos(8)]
        [DataMember]
        public MD_Segment.ZPR ZPR { get; set; }


        /// <summary>
        ///     Entry specified data segment
        /// </summary>
        [Pos(9)]
        [DataMember]
        [ListCount(400)]
        public List<MD_Segment.ENT> ENTs { get; set; }


        /// <summary>
        ///     Footer Header specified data segment
        /// </summary>
        [Pos(10)]
        [DataMember]
        [ListCount(200)]
        public List<MD_Segment.FHL> FHLs { get; set; }

        /// <summary>
        ///     Message Trailer
        /// </summary>
        [Pos(11)]
        [DataMember]
        public override EdiFabric.Core.Model.Edi.Edifact.UNT UNT { get; set; }
    }
}
