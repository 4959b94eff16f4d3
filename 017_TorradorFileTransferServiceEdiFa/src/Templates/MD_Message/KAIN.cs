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
    /// <remarks>
    ///     [Segment group] PVV-Segment-Group (1 PVV + 25 PVT, R 10) UEbermittlung der Rechnungsinformationen im Klardaten-Verfahren
    ///     [Segment] FHL-Segment (R 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "KAIN")]
    public class KAIN : BaseMessage<KAIN, tEvrara301KAIN>
    {
        /// <summary>
        /// Gets or Sets PVVs
        /// </summary>
        /// <remarks>
        ///     [M] 10 PVV-Segment-Group (from PVV-Segment (M 1))
        /// </remarks>
        [Required]
        [Pos(5)]
        [ListCount(10)]
        [DataMember]
        public List<PVV_PVT_Group> PVVs { get; set; }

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
        /// Only PVVs is excluded from the AutoMapper map from this message to its database entity;
        /// every other member still maps by name, so a new list member needs its own rule here if
        /// the entity cannot take it.
        /// </summary>
        protected internal override Action<IMappingExpression<KAIN, tEvrara301KAIN>> DtoToEntityProjection => opts =>
        {
            // The PVV groups are not copied onto the entity by name; SetupRestOfEntity stores
            // them.
            opts.ForMember(dest => dest.PVVs,
                opt => opt.Ignore());
        };

        /// <summary>
        /// Each PVV group becomes a PVV row with its PVT rows under it.
        /// </summary>
        public override tEvrara301KAIN SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301KAIN entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            entity.PVVs = PVVs?.Select(group => group.MapToEntity(mapper)).ToList();
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }

    /// <summary>
    /// EdiFabric starts a new group at each PVV segment and gathers the PVT segments after it, up
    /// to 25, into that group.
    /// </summary>
    [EdiFabric.Core.Annotations.Edi.Group(typeof(PVV))]
    public class PVV_PVT_Group : IEquatable<PVV_PVT_Group>
    {
        /// <summary>
        /// Gets or Sets PVV
        /// </summary>
        /// <remarks>
        ///     [M] PVV-Segment
        /// </remarks>
        [Required]
        [Pos(1)]
        [DataMember]
        public PVV PVV { get; set; }

        /// <summary>
        /// Gets or Sets PVT
        /// </summary>
        /// <remarks>
        ///     [C] 25 PVT-Segment
        /// </remarks>
        [ListCount(25)]
        [Pos(2)]
        [DataMember]
        public List<PVT> PVT { get; set; }

        /// <summary>
        /// Two groups are equal when their PVV segments are equal and their PVT lists hold equal
        /// items in the same order. A PVV that is null on this side throws here.
        /// </summary>
        public bool Equals(PVV_PVT_Group other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two null PVT lists count as equal, while one null list and one empty list do not.
            return PVV.Equals(other.PVV) &&
                (PVT == other.PVT ||
                 (PVT != null && other.PVT != null && PVT.SequenceEqual(other.PVT)));
        }

        /// <summary>
        /// Returns true if the objects are equal
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as PVV_PVT_Group);

        /// <summary>
        /// The PVV row through the PVV segment map, with each PVT row under it through the PVT map.
        /// </summary>
        public tEvrara301SegmentPVV MapToEntity(IRuntimeMapper mapper)
        {
            var pvv = mapper.Map<PVV, tEvrara301SegmentPVV>(PVV);
            pvv.PVTs = PVT?.Select(pvt => mapper.Map<PVT, tEvrara301SegmentPVT>(pvt)).ToList();
            return pvv;
        }

        /// <summary>
        /// The PVT query runs once, here, and its results are copied into a list, so later changes
        /// to the source do not reach the group.
        /// </summary>
        public static PVV_PVT_Group Create(
            string information_01,
            string rechnungsnummer_02,
            string rechnungsdatum_03,
            IQueryable<PVT> mapPvTs)
        {
            return new PVV_PVT_Group
            {
                PVV = PVV.Create(information_01, rechnungsnummer_02, rechnungsdatum_03),
                PVT = mapPvTs.ToList()
            };
        }
    }
}
