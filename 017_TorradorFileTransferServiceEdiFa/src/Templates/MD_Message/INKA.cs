using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// MESSAGE FOR PVR
    /// </summary>
    [MessageAttribute("EDIFACT", "INKA")]
    [Serializable]
    public class INKA : BaseMessage<INKA, tEvrara301INKA>
    {
        /// <summary>
        /// The list starts out empty rather than null. Up to 10 PVV groups are allowed, and at
        /// least one is required.
        /// </summary>
        [PosAttribute(5)]
        [RequiredAttribute]
        [ListCountAttribute(10)]
        [DataMember]
        public List<PVV_PVT_Group> PVVs { get; set; } = new List<PVV_PVT_Group>();
        /// <summary>
        /// Position 6 is skipped: FHL sits at 7, directly after the PVV groups.
        /// </summary>
        [PosAttribute(7)]
        [DataMember]
        [ListCountAttribute(200)]
        public List<FHL> FHLs { get; set; }
        [PosAttribute(8)]
        [DataMember]
        public override UNT UNT { get; set; }

        /// <summary>
        /// This replaces the base projection, so the Id-ignore rule from BaseMessage does not apply
        /// here. PVVs is left out of the automatic mapping; SetupRestOfEntity stores the groups.
        /// </summary>
        protected internal override Action<IMappingExpression<INKA, tEvrara301INKA>> DtoToEntityProjection => opts =>
        {
            opts
                .ForMember(dest => dest.PVVs, opt => opt.Ignore());
        };

        /// <summary>
        /// Each PVV group becomes a PVV row with its PVT rows under it.
        /// </summary>
        public override tEvrara301INKA SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301INKA entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            entity.PVVs = PVVs?.Select(group => group.MapToEntity(mapper)).ToList();
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }
}
