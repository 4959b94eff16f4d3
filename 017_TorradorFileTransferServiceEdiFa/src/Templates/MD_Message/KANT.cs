using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// Error list (left out in Rahmenvereinbarung)
    /// </summary>
    /// <remarks>
    ///     [Segment group] IFA-Segment-Group (1 IFA + 99 IFT, R 25) Individuellle Fehlerlist‚SG aus Stapel zurÅckgehende Nachricht
    ///     [Segment] FHL-Segment (C 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "KANT")]
    public class KANT : BaseMessage<KANT, tEvrara301KANT>
    {
        /// <summary>
        /// Gets or Sets IFAs
        /// </summary>
        /// <remarks>
        ///     [M] 25 IFA-Segment-Group (from IFA-Segment (M 1))
        /// </remarks>
        [Required]
        [Pos(5)]
        [ListCount(25)]
        [DataMember]
        public List<Group_IFA_IFT> IFAs { get; set; }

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
        /// <summary>
        /// Only IFAs is excluded from the AutoMapper map to the database entity; SetupRestOfEntity
        /// stores the error list groups.
        /// </summary>
        protected internal override Action<IMappingExpression<KANT, tEvrara301KANT>> DtoToEntityProjection => opts =>
        {
            // This leaves FHLs and the other members to map by name as usual.
            opts.ForMember(dest => dest.IFAs,
                opt => opt.Ignore());
        };

        /// <summary>
        /// Each IFA group becomes an IFA row with its IFT rows under it.
        /// </summary>
        public override tEvrara301KANT SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301KANT entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            entity.IFAs = IFAs?.Select(group => group.MapToEntity(mapper)).ToList();
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }
}
