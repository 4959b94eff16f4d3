/*
 * Declares the EDIFACT FEHL message for EdiFabric and maps it to tEvrara301FEHL through
 * SimpleBaseMessage rather than BaseMessage, so its own segments begin at position 3.
 */
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using Torrador.IXROVO.Database;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// FEHLERMELDUNG LUFTFRACHT
    /// </summary>
    [MessageAttribute("EDIFACT", "FEHL")]
    [Serializable]
    public class FEHL : SimpleBaseMessage<FEHL, tEvrara301FEHL>
    {
        /// <summary>
        /// At least one FHL is required and up to 200 are allowed; UNT at position 4 closes the
        /// message.
        /// </summary>
        [PosAttribute(3)]
        [RequiredAttribute]
        [ListCountAttribute(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }
        [PosAttribute(4)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
