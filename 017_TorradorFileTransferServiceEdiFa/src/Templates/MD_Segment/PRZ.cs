/*
 * Models the PRZ segment, which holds three values. The procedure is an OPERATION composite, the
 * day of the procedure is an eight-character string, and a one-character live-donation flag is
 * optional. Assigning the procedure tags it with the PRZ operation type. Equality compares all
 * three values against another PRZ or a stored tEvrara301SegmentPRZ. When the segment is saved,
 * the composite is left out of automatic mapping and mapped by hand in SetupRestOfEntity.
 */
using System;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using AutoMapper;
using Torrador.IXROVO.Database;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// Prozedur, Behandlung
    /// </summary>
    [Serializable]
    [Segment("PRZ")]
    public class PRZ : EdiSegmentBaseSegment<PRZ, tEvrara301SegmentPRZ>,
        IEquatable<PRZ>, IEquatable<tEvrara301SegmentPRZ>
    {
        /// <summary>
        /// Prozedur, Behandlung
        /// </summary>
        [Pos(1)]
        public OPERATION Prozedur_01 
        { 
            get { return _prozedur01; } 
            set { _prozedur01 = value; 
                // Null is accepted because the procedure is not Required; only a present OPERATION
                // is tagged with this position's type.
                if (_prozedur01 != null)
                    _prozedur01.OperationType = tEvrara301OperationType.PRZ_Prozedur_01; 
            } 
        }
        private OPERATION _prozedur01;

        /// <summary>
        /// Tag der Prozedur, Des Behandlungsbeginn Der Therapie Je OPS Code
        /// </summary>
        [Required]
        [StringLength(8)] 
        [DataElement("7680", typeof(EDIFACT_AN))]
        [Pos(2)]
        public string Prozedurentag_02 { get; set; }

        /// <summary>
        /// Lebendspende
        /// </summary>
        [StringLength(1)] 
        [DataElement("7681", typeof(EDIFACT_AN))]
        [Pos(3)]
        public string Lebendspende_03 { get; set; }
        
        #region SEQUALITY
        public bool Equals(PRZ other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // A missing procedure makes the segments unequal even when the other one's is missing
            // too, because ?. gives null and ?? turns it into false. The two strings use value
            // equality, so two nulls there do match.
            return (Prozedur_01?.Equals(other.Prozedur_01) ?? false) &&
                Prozedurentag_02 == other.Prozedurentag_02 &&
                Lebendspende_03 == other.Lebendspende_03;

        }
    
        public bool Equals(tEvrara301SegmentPRZ other)
        {
            if (other is null)
            {
                return false;
            }

            // The same rule applies against the stored entity: our OPERATION is compared with the
            // entity's procedure, and both strings must match exactly.
            return (Prozedur_01?.Equals(other.Prozedur_01) ?? false) &&
                Prozedurentag_02 == other.Prozedurentag_02 &&
                Lebendspende_03 == other.Lebendspende_03;
        }
        public override bool Equals(object obj)
        {
            var other1 = (obj as PRZ);
            // A stored tEvrara301SegmentPRZ can be compared directly with a parsed segment. Null or
            // any other type yields false.
            var other2 = (obj as tEvrara301SegmentPRZ);

            if ((other1 == null) && (other2 == null)) { return false; }
            else if (other1 != null) return this.Equals(other1);
            else return this.Equals(other2);
        }

        #endregion

        protected internal override Action<IMappingExpression<PRZ, tEvrara301SegmentPRZ>> DtoToEntityProjection =>
            opts =>
            {
                // Excluded so that AutoMapper leaves it unset; SetupRestOfEntity fills it in after
                // linking it to its parent.
                opts.ForMember(dest => dest.Prozedur_01, opt => opt.Ignore());
            };

       public override tEvrara301SegmentPRZ SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentPRZ entity, IRuntimeMapper mapper,
            ResolutionContext ctx, ISuccessOrErrors status)
        {
            if (Prozedur_01 != null)
            {
                // Setting ParentId before Map lets the new tEvrara301Operation carry the segment's
                // Id. Without a procedure, the entity's field stays as the projection left it.
                Prozedur_01.ParentId = entity.Id;
                entity.Prozedur_01 = mapper.Map<OPERATION, tEvrara301Operation>(Prozedur_01);
            }

            // The base implementation runs last, after the procedure has been attached.
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
       
    }
}
