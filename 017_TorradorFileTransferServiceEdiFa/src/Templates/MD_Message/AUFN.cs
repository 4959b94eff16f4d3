/*
 * Declares the EDIFACT AUFN message for EdiFabric and its mapping to tEvrara301AUFN through
 * BaseMessage. After the base segments at positions 1 to 4 come DPV, AUF and EADs, all required,
 * then the optional FHLs and UNT.
 */
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using System.Runtime.Serialization;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// GESTELLTE GÜTER
    /// </summary>
    [MessageAttribute("EDIFACT", "AUFN")]
    [Serializable]
    public class AUFN : BaseMessage<AUFN, tEvrara301AUFN>
    {
        [RequiredAttribute]
        [PosAttribute(5)]
        [DataMember]
        public DPV DPV { get; set; }
        [RequiredAttribute]
        [PosAttribute(6)]
        [DataMember]
        public AUF AUF { get; set; }
        /// <summary>
        /// At least one EAD is needed, and at most 20 are accepted.
        /// </summary>
        [RequiredAttribute]
        [PosAttribute(7)]
        [DataMember]
        [ListCountAttribute(20)]
        public List<EAD> EADs { get; set; }
        /// <summary>
        /// FHLs may be absent; up to 200 are allowed, the same cap every message in these files
        /// uses.
        /// </summary>
        [PosAttribute(8)]
        [DataMember]
        [ListCountAttribute(200)]
        public List<FHL> FHLs { get; set; }
        [PosAttribute(9)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
