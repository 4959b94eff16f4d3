using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// Status message (left out in Rahmenvereinbarung)
    /// </summary>
    /// <remarks>
    ///     [Segment] STA-Segment (M 1) (Statusinformationen di. Segmentgruppe ist ohne Bedeutung)
    ///     [Segment group] IFA-Segment-Group (1 IFA + 99 IFT, R 25) Individuellle Fehlerlist‚SG aus Stapel zurÅckgehende Nachricht
    ///     [Segment] FHL-Segment (C 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "KHIN")]
    public class KHIN : BaseMessage<KHIN, tEvrara301KHIN>
    {
        /// <summary>
        /// Gets or Sets STA
        /// </summary>
        /// <remarks>
        ///     [M] STA-Segment
        /// </remarks>
        [Pos(5)]
        [DataMember]
        public STA STA { get; set; }

        /// <summary>
        /// Gets or Sets IFAs
        /// </summary>
        /// <remarks>
        ///     [M] 25 IFA-Segment-Group (from IFA-Segment (M 1))
        /// </remarks>
        [Required]
        [Pos(6)]
        [ListCount(25)]
        [DataMember]
        public List<Group_IFA_IFT> IFAs { get; set; }

        /// <summary>
        /// [C] 200 FHL-Segment
        /// </summary>
        [Pos(7)]
        [ListCount(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }

        /// <summary>
        /// [M] UNT-Segment (M 1)
        /// </summary>
        [Pos(8)]
        [DataMember]
        public override UNT UNT { get; set; }
        /// <summary>
        /// As in KANT, the IFA groups are left out of the entity map; SetupRestOfEntity stores them.
        /// Any other list added to this message maps by name unless a rule is added here.
        /// </summary>
        protected internal override Action<IMappingExpression<KHIN, tEvrara301KHIN>> DtoToEntityProjection => opts =>
        {
            opts.ForMember(dest => dest.IFAs,
                opt => opt.Ignore());
        };

        /// <summary>
        /// Each IFA group becomes an IFA row with its IFT rows under it.
        /// </summary>
        public override tEvrara301KHIN SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301KHIN entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            entity.IFAs = IFAs?.Select(group => group.MapToEntity(mapper)).ToList();
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }

    /// <summary>
    /// EdiFabric starts a new group at each IFA segment and attaches the IFT segments that follow
    /// it, up to 99.
    /// </summary>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Group(typeof(IFA))]
    public class Group_IFA_IFT : IEquatable<Group_IFA_IFT>
    {
        /// <summary>
        /// Gets or Sets IFA
        /// </summary>
        /// <remarks>
        ///     [M] IFA-Segment
        /// </remarks>
        [Pos(1)]
        [Required]
        [DataMember]
        public IFA IFA { get; set; }

        /// <summary>
        /// Gets or Sets IFTs
        /// </summary>
        /// <remarks>
        ///     [C] 99 IFT-Segment
        /// </remarks>
        [Pos(2)]
        [ListCount(99)]
        [DataMember]
        public List<IFT> IFT { get; set; }

        /// <summary>
        /// Groups are equal when their IFA segments are equal and their IFT lists hold equal items
        /// in the same order. Both lists being null also counts as equal.
        /// </summary>
        public bool Equals(Group_IFA_IFT other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // A null IFA on this side throws here instead of returning false.
            return IFA.Equals(other.IFA) &&
                (IFT == other.IFT ||
                 (IFT != null &&
                  other.IFT != null &&
                  IFT.SequenceEqual(other.IFT)));
        }
        public override bool Equals(object obj) => Equals(obj as Group_IFA_IFT);

        /// <summary>
        /// The IFA row through the IFA segment map, with each IFT row under it through the IFT map.
        /// </summary>
        public tEvrara301SegmentIFA MapToEntity(IRuntimeMapper mapper)
        {
            var ifa = mapper.Map<IFA, tEvrara301SegmentIFA>(IFA);
            ifa.IFTs = IFT?.Select(ift => mapper.Map<IFT, tEvrara301SegmentIFT>(ift)).ToList();
            return ifa;
        }
        /// <summary>
        /// The list adds its reference hash, not a hash of its items. Two equal groups holding
        /// different but identical IFT lists can therefore hash differently, which breaks lookups
        /// in hash sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null IFA throws here.
                int hash = IFA.GetHashCode();
                if (IFT != null)
                {
                    hash ^= IFT.GetHashCode();
                }

                return hash;
            }
        }
    }
}
