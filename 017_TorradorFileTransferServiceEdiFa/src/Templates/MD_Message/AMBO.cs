/*
 * Declares the EDIFACT AMBO message layout for EdiFabric parsing and validation, and ties it to
 * the tEvrara301AMBO table through BaseMessage. BaseMessage supplies UNH, FKT, INV and NAD at
 * positions 1 to 4 and does the mapping. The properties here fill positions 5 to 17 in the order
 * the segments must appear, ending with UNT.
 */
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// ANWORT BETRIEBSTAGESBETR.ABFERTIGUNGSDATEN
    /// </summary>
    [MessageAttribute("EDIFACT", "AMBO")]
    [Serializable]
    public class AMBO : BaseMessage<AMBO, tEvrara301AMBO>
    {
        /// <summary>
        /// CUX, DPV, REC and RZA are required single segments; ZLG at position 8 is the only
        /// optional single segment among them.
        /// </summary>
        [PosAttribute(5)]
        [RequiredAttribute]
        [DataMember]
        public CUX CUX { get; set; }
        [PosAttribute(6)]
        [RequiredAttribute]
        [DataMember]
        public DPV DPV { get; set; }
        [PosAttribute(7)]
        [RequiredAttribute]
        [DataMember]
        public REC REC { get; set; }
        [PosAttribute(8)]
        [DataMember]
        public ZLG ZLG { get; set; }
        [PosAttribute(9)]
        [RequiredAttribute]
        [DataMember]
        public RZA RZA { get; set; }
        /// <summary>
        /// BDGs must be present and may repeat up to 99 times.
        /// </summary>
        [PosAttribute(10)]
        [RequiredAttribute]
        [DataMember]
        [ListCountAttribute(99)]
        public List<BDG> BDGs { get; set; }
        [PosAttribute(11)]
        [DataMember]
        [ListCountAttribute(99)]
        public List<PRZ> PRZs { get; set; }
        [PosAttribute(12)]
        [DataMember]
        [ListCountAttribute(10)]
        public List<IBE> IBEs { get; set; }
        /// <summary>
        /// ENAs is the only other required list besides BDGs, and it allows up to 999 entries.
        /// </summary>
        [PosAttribute(13)]
        [RequiredAttribute]
        [DataMember]
        [ListCountAttribute(999)]
        public List<ENA> ENAs { get; set; }
        [PosAttribute(14)]
        [DataMember]
        [ListCountAttribute(99)]
        public List<EZV> EZVs { get; set; }
        [PosAttribute(15)]
        [DataMember]
        [ListCountAttribute(999)]
        public List<LEI> LEIs { get; set; }
        [PosAttribute(16)]
        [DataMember]
        [ListCountAttribute(200)]
        public List<FHL> FHLs { get; set; }
        /// <summary>
        /// UNT overrides the abstract base property so that it takes the last position, 17, after
        /// every list.
        /// </summary>
        [PosAttribute(17)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
