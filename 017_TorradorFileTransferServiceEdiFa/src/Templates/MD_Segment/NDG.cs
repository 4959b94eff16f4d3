/*
 * Models the NDG segment: a required diagnosis and an optional second diagnosis, each held as a
 * DIAG composite. Each setter stamps its DIAG with the DiagnoseType for its position, so the two
 * can be told apart later. Equality works against another NDG or directly against a stored
 * tEvrara301SegmentNDG. When the segment is saved, both composites are left out of automatic
 * mapping and mapped by hand in SetupRestOfEntity.
 */
using System;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using AutoMapper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System.Collections.Concurrent;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// Nebendiagnosen
    /// </summary>
    [Serializable]
    [Segment("NDG")]
    public class NDG : EdiSegmentBaseSegment<NDG, tEvrara301SegmentNDG>,
        IEquatable<NDG>, IEquatable<tEvrara301SegmentNDG>
    {
        /// <summary>
        /// Nebendiagnose
        /// </summary>
        [Required]
        [Pos(1)]
        public DIAG Nebendiagnose_01
        {
            get { return _nebendiagnose01; }
            set
            {
                _nebendiagnose01 = value;
                // Precondition: value must not be null, because it is dereferenced here to set its
                // type; this element is Required.
                _nebendiagnose01.DiagnoseType = tEvrara301DiagnoseType.NDG_Nebendiagnose_01;
            }
        }
        private DIAG _nebendiagnose01;

        [Pos(2)]
        public DIAG SekundaerDiagnose_02
        {
            get { return _sekundaerDiagnose02; }
            set
            {
                _sekundaerDiagnose02 = value;
                // The second diagnosis is optional, so a null is stored as it is and left
                // untagged.
                if (_sekundaerDiagnose02 != null)
                {
                    _sekundaerDiagnose02.DiagnoseType = tEvrara301DiagnoseType.NDG_SekundaerDiagnose_02;
                }
            }
        }
        private DIAG _sekundaerDiagnose02;
        
        #region SEQUALITY
         public bool Equals(NDG other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static object.Equals counts two null diagnoses as equal and otherwise calls
            // DIAG's own Equals.
            return Equals(Nebendiagnose_01, other.Nebendiagnose_01) &&
				Equals(SekundaerDiagnose_02, other.SekundaerDiagnose_02);
        }

        public bool Equals(tEvrara301SegmentNDG other)
        {
            if (other is null)
            {
                return false;
            }

            if(Nebendiagnose_01.Equals(other.Nebendiagnose_01))
            {
				// If both secondary diagnoses are absent, the segments match. If only ours is
				// absent, the null-conditional yields null and ?? turns that into false.
				if (SekundaerDiagnose_02 == null && other.SekundaerDiagnose_02 == null)
					return true;
					
				return SekundaerDiagnose_02?.Equals(other.SekundaerDiagnose_02) ?? false;
			}
			return false;
        }

        public override bool Equals(object obj)
        {
            var other1 = (obj as NDG);
            var other2 = (obj as tEvrara301SegmentNDG);

            // Each recognised type goes to its own overload; null or any other type gives false.
            if ((other1 == null) && (other2 == null)) { return false; }
            else if (other1 != null) return this.Equals(other1);
            else return this.Equals(other2);
        }

        #endregion

        protected internal override Action<IMappingExpression<NDG, tEvrara301SegmentNDG>> DtoToEntityProjection =>
            opts =>
            {
                // Excluded so that AutoMapper leaves both unset; SetupRestOfEntity maps them
                // itself after giving each one its ParentId.
                opts.ForMember(dest => dest.Nebendiagnose_01, opt => opt.Ignore());
                opts.ForMember(dest => dest.SekundaerDiagnose_02, opt => opt.Ignore());
            };


        public override tEvrara301SegmentNDG SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentNDG entity, IRuntimeMapper mapper,
            ResolutionContext ctx, ISuccessOrErrors status)
        {
            // ParentId must be set before Map so that the new tEvrara301Diagnose carries the
            // owning segment's Id; setting it afterwards would not reach the mapped copy.
            Nebendiagnose_01.ParentId = entity.Id;
            entity.Nebendiagnose_01 = mapper.Map<DIAG, tEvrara301Diagnose>(Nebendiagnose_01);

            if (SekundaerDiagnose_02 != null)
            {
                SekundaerDiagnose_02.ParentId = entity.Id;
                entity.SekundaerDiagnose_02 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnose_02);
            }
            // The base implementation runs last, on an entity whose diagnoses are already filled
            // in.
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }
}
