using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    ///     Common credit message
    /// </summary>
    [MessageAttribute("EDIFACT", "ZGUT")]
    [Serializable]
    public class ZGUT : BaseMessage<ZGUT, tEvrara301ZGUT>
    {

        /// <summary>
        ///     Currencies
        /// </summary>
        [Required]
        [Pos(5)]
        [DataMember]
        public MD_Segment.CUX CUX { get; set; }


        /// <summary>
        ///     Summary Record specific data segment
        /// </summary>
        [Required]
        [Pos(6)]
        [DataMember]
        public MD_Segment.RED RED { get; set; }


        /// <summary>
        ///     Footer Header specified data segment
        /// </summary>
        [Pos(7)]
        [DataMember]
        [ListCount(200)]
        public List<MD_Segment.FHL> FHLs { get; set; }

        /// <summary>
        ///     Message Trailer
        /// </summary>
        [Pos(8)]
        [DataMember]
        public override EdiFabric.Core.Model.Edi.Edifact.UNT UNT { get; set; }
    }
}
