/*
 * Declares the EDIFACT ANFM message for EdiFabric and maps it to tEvrara301ANFM through
 * BaseMessage. After the base segments at positions 1 to 4 it adds only optional free-text and
 * error lists, and it also implements IAnfmMbegMessage.
 */
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using AutoMapper;
using Torrador.IXROVO.Database;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// ABFERTIGUNGSFREIGABEMELDUNG
    /// </summary>
    [MessageAttribute("EDIFACT", "ANFM")]
    [Serializable]
    public class ANFM : BaseMessage<ANFM, tEvrara301ANFM>, IAnfmMbegMessage
    {
        /// <summary>
        /// TXTs is optional and capped at 10 entries, so neither it nor FHLs has to appear between
        /// NAD and UNT.
        /// </summary>
        [PosAttribute(5)]
        [ListCountAttribute(10)]
        [DataMember]
        public List<TXT> TXTs { get; set; }
        [PosAttribute(6)]
        [DataMember]
        [ListCountAttribute(200)]
        public List<FHL> FHLs { get; set; }
        [PosAttribute(7)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
