/*
 * Declares the EDIFACT ENTL message for EdiFabric and maps it to tEvrara301ENTL through
 * BaseMessage. The ETL segments arrive as ETL_NDG_Group entries, each an ETL segment with its NDG
 * segments. The projection keeps AutoMapper from mapping that list, and SetupRestOfEntity builds
 * the ETL rows from the groups before the base fills the UNH and UNT columns.
 */
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using System.Collections.Generic;
using AutoMapper;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// EINGABE TRANSPORTLAGE
    /// </summary>
    [MessageAttribute("EDIFACT", "ENTL")]
    [Serializable]
    public class ENTL : BaseMessage<ENTL, tEvrara301ENTL>
    {
        /// <summary>
        /// STAs is required and repeats up to 99 times, ahead of the required single DPV and DAU
        /// segments.
        /// </summary>
        [PosAttribute(5)]
        [RequiredAttribute]
        [ListCountAttribute(99)]
        [DataMember]
        public List<STA> STAs { get; set; }
        [PosAttribute(6)]
        [RequiredAttribute]
        [DataMember]
        public DPV DPV { get; set; }
        [PosAttribute(7)]
        [RequiredAttribute]
        [DataMember]
        public DAU DAU { get; set; }
        /// <summary>
        /// Each entry is a group, so up to 999 ETL segments may appear, each followed by up to 49
        /// NDG segments.
        /// </summary>
        [PosAttribute(8)]
        [RequiredAttribute]
        [ListCountAttribute(999)]
        [DataMember]
        public List<ETL_NDG_Group> ETLs { get; set; }
        /// <summary>
        /// OKNs, EBGs, FABs and IBEs are all optional, with caps of 49, 2, 999 and 10 entries.
        /// </summary>
        [PosAttribute(9)]
        [ListCountAttribute(49)]
        [DataMember]
        public List<OKN> OKNs { get; set; }
        [PosAttribute(10)]
        [ListCountAttribute(2)]
        [DataMember]
        public List<EBG> EBGs { get; set; }
        [PosAttribute(11)]
        [DataMember]
        [ListCountAttribute(999)]
        public List<FAB> FABs { get; set; }
        [PosAttribute(12)]
        [DataMember]
        [ListCountAttribute(10)]
        public List<IBE> IBEs { get; set; }
        [PosAttribute(13)]
        [ListCountAttribute(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }
        [PosAttribute(14)]
        [DataMember]
        public override UNT UNT { get; set; }

        /// <summary>
        /// This replaces the base projection, so the Id-ignore rule from BaseMessage does not apply
        /// here. ETLs is left out of the automatic mapping; SetupRestOfEntity stores the groups.
        /// </summary>
        protected internal override Action<IMappingExpression<ENTL, tEvrara301ENTL>> DtoToEntityProjection => opts =>
        {
            opts
                .ForMember(dest => dest.ETLs, opt => opt.Ignore());
        };

        /// <summary>
        /// Each ETL group becomes an ETL row with its NDG rows under it.
        /// </summary>
        public override tEvrara301ENTL SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301ENTL entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            // When ETLs is null, the entity's ETLs stays null rather than becoming an empty list;
            // otherwise the rows keep the order of the groups.
            entity.ETLs = ETLs?.Select(group => group.MapToEntity(mapper)).ToList();
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }
}
