/*
 * Models the EAD segment as four optional diagnosis slots, each holding a DIAG composite, and maps
 * them onto a tEvrara301SegmentEAD entity with tEvrara301Diagnose children. Each slot's setter
 * stamps the assigned DIAG with a slot-specific DiagnoseType. That type is part of DIAG equality,
 * so the same diagnosis key in two different slots compares unequal. During entity setup the
 * automatic mapping skips the four slots. SetupRestOfEntity instead links each present DIAG to the
 * parent entity's Id and maps it explicitly, then hands over to the base class. OPERATION follows
 * the same pattern as DIAG for procedures, keyed by OperationType and ParentId.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using System;
using System.Linq.Expressions;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Attributes;
using Torrador.FileTransfer.Service.EdiFact.Extensions;
using System.Collections.Concurrent;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// EADEdiFabricEDIFACTsegment
    /// </summary>
    [Serializable]
    [Segment("EAD")]
    public class EAD : EdiSegmentBaseSegment<EAD, tEvrara301SegmentEAD>,
        IEquatable<EAD>,
        IEquatable<tEvrara301SegmentEAD>
    {
        /// <summary>
        /// Backing fields for the four slots; write the slots through the properties rather than
        /// these fields, because only the setters keep the stored DIAG's DiagnoseType in step with
        /// its slot.
        /// </summary>
        private DIAG _aufnahmediagnose_01;
        private DIAG _sekundaerDiagnoseAufnahme_02;
        private DIAG _einweisungsdiagnose_03;
        private DIAG _sekundaerDiagnoseEinweisung_04;

        /// <summary>
        /// Aufnahmediagnose_01 (position 1, id DIAG)
        /// </summary>
        [Pos(1)]
        public DIAG Aufnahmediagnose_01
        {
            get
            {
                return _aufnahmediagnose_01;
            }
            set
            {
                // The field takes the value first, including null, so assigning null empties the
                // slot and leaves any DIAG previously stored there unchanged, still carrying its
                // old DiagnoseType.
                _aufnahmediagnose_01 = value;

                // Only a non-null DIAG is tagged, and the tag overwrites whatever DiagnoseType it
                // already carried; one DIAG instance assigned to Aufnahmediagnose_01 and then to
                // Einweisungsdiagnose_03 ends up typed EAD_Einweisungsdiagnose_03 in both slots.
                if (value != null)
                {
                    value.DiagnoseType = tEvrara301DiagnoseType.EAD_Aufnahmediagnose_01;
                }
            }
        }

        /// <summary>
        /// SekundaerDiagnoseAufnahme_02 (position 2, id DIAG)
        /// </summary>
        [Pos(2)]
        public DIAG SekundaerDiagnoseAufnahme_02
        {
            get
            {
                return _sekundaerDiagnoseAufnahme_02;
            }
            set
            {
                _sekundaerDiagnoseAufnahme_02 = value;

                if (value != null)
                {
                    value.DiagnoseType = tEvrara301DiagnoseType.EAD_SekundaerDiagnoseAufnahme_02;
                }
            }
        }

        /// <summary>
        /// Einweisungsdiagnose_03 (position 3, id DIAG)
        /// </summary>
        [Pos(3)]
        public DIAG Einweisungsdiagnose_03
        {
            get
            {
                return _einweisungsdiagnose_03;
            }
            set
            {
                _einweisungsdiagnose_03 = value;

                if (value != null)
                {
                    value.DiagnoseType = tEvrara301DiagnoseType.EAD_Einweisungsdiagnose_03;
                }
            }
        }

        /// <summary>
        /// SekundaerDiagnoseEinweisung_04 (position 4, id DIAG)
        /// </summary>
        [Pos(4)]
        public DIAG SekundaerDiagnoseEinweisung_04
        {
            get
            {
                return _sekundaerDiagnoseEinweisung_04;
            }
            set
            {
                _sekundaerDiagnoseEinweisung_04 = value;

                if (value != null)
                {
                    value.DiagnoseType = tEvrara301DiagnoseType.EAD_SekundaerDiagnoseEinweisung_04;
                }
            }
        }


        /// <summary>
        /// Compares the four slots pairwise: a slot matches when both sides are null or when
        /// DIAG.Equals holds, which also requires equal DiagnoseType; a null slot against a present
        /// one fails.
        /// </summary>
        public bool Equals(EAD other)
        {
            if (other == null)
            {
                return false;
            }

            // Same-instance shortcut that skips the four slot comparisons.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Example: this has only Aufnahmediagnose_01 set, and other has the same diagnosis
            // there plus a SekundaerDiagnoseAufnahme_02. The second clause then sees null against
            // non-null, the null-conditional call yields null rather than true, and the whole
            // result is false.
            return
                (Aufnahmediagnose_01 == null && other.Aufnahmediagnose_01 == null || Aufnahmediagnose_01?.Equals(other.Aufnahmediagnose_01) == true) &&
                (SekundaerDiagnoseAufnahme_02 == null && other.SekundaerDiagnoseAufnahme_02 == null || SekundaerDiagnoseAufnahme_02?.Equals(other.SekundaerDiagnoseAufnahme_02) == true) &&
                (Einweisungsdiagnose_03 == null && other.Einweisungsdiagnose_03 == null || Einweisungsdiagnose_03?.Equals(other.Einweisungsdiagnose_03) == true) &&
                (SekundaerDiagnoseEinweisung_04 == null && other.SekundaerDiagnoseEinweisung_04 == null || SekundaerDiagnoseEinweisung_04?.Equals(other.SekundaerDiagnoseEinweisung_04) == true);
        }

        /// <summary>
        /// Unlike Equals(EAD) there is no reference shortcut here, since the two operands are of
        /// different types.
        /// </summary>
        public bool Equals(tEvrara301SegmentEAD other)
        {
            if (other == null)
            {
                return false;
            }

            // Compares against the stored entity slot by slot, relying on
            // DIAG.Equals(tEvrara301Diagnose) for each present diagnosis, including its DiagnoseType.
            return
                (Aufnahmediagnose_01 == null && other.Aufnahmediagnose_01 == null || Aufnahmediagnose_01?.Equals(other.Aufnahmediagnose_01) == true) &&
                (SekundaerDiagnoseAufnahme_02 == null && other.SekundaerDiagnoseAufnahme_02 == null || SekundaerDiagnoseAufnahme_02?.Equals(other.SekundaerDiagnoseAufnahme_02) == true) &&
                (Einweisungsdiagnose_03 == null && other.Einweisungsdiagnose_03 == null || Einweisungsdiagnose_03?.Equals(other.Einweisungsdiagnose_03) == true) &&
                (SekundaerDiagnoseEinweisung_04 == null && other.SekundaerDiagnoseEinweisung_04 == null || SekundaerDiagnoseEinweisung_04?.Equals(other.SekundaerDiagnoseEinweisung_04) == true);

        }

        /// <summary>
        /// Accepts either an EAD or a stored tEvrara301SegmentEAD, so a parsed segment can be
        /// matched directly against a database row; any other object, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is EAD i && Equals(i)) ||
                   (obj is tEvrara301SegmentEAD o && Equals(o)) ||
                   false;
        }

        /// <summary>
        /// Mapping configuration for copying this DTO onto its entity: the four diagnosis members
        /// are excluded from automatic mapping because SetupRestOfEntity assigns them itself after
        /// setting ParentId.
        /// </summary>
        protected internal override Action<IMappingExpression<EAD, tEvrara301SegmentEAD>> DtoToEntityProjection
        {
            get
            {
               return opts =>
                {
                    // Each slot is ignored individually, so a slot added to EAD needs its own
                    // Ignore here and its own block in SetupRestOfEntity.
                    opts.ForMember(dest => dest.Aufnahmediagnose_01, opt => opt.Ignore());
                    opts.ForMember(dest => dest.SekundaerDiagnoseAufnahme_02, opt => opt.Ignore());
                    opts.ForMember(dest => dest.Einweisungsdiagnose_03, opt => opt.Ignore());
                    opts.ForMember(dest => dest.SekundaerDiagnoseEinweisung_04, opt => opt.Ignore());
                };
            }
        }

        /// <summary>
        /// Runs with the entity already available, so entity.Id can serve as the parent key. Each
        /// present slot is linked and mapped into a new tEvrara301Diagnose, and a null slot leaves
        /// the entity's member as it was. The base implementation finishes the setup and supplies
        /// the return value.
        /// </summary>
        public override tEvrara301SegmentEAD SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentEAD entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            // ParentId must be set before mapping so the mapped child carries the parent's Id;
            // setting it afterwards would leave the new tEvrara301Diagnose without the link.
            if (Aufnahmediagnose_01 != null)
            {
                // This changes the DTO itself, so after setup the DIAG keeps the parent's Id;
                // IsValidChildEntity later compares stored diagnoses against exactly this value.
                Aufnahmediagnose_01.ParentId = entity.Id;
                entity.Aufnahmediagnose_01 = mapper.Map<DIAG, tEvrara301Diagnose>(Aufnahmediagnose_01);
            }

            if (SekundaerDiagnoseAufnahme_02 != null)
            {
                // Same linking and mapping as the first slot; the mapped diagnosis keeps the
                // DiagnoseType that the slot setter stamped on it.
                SekundaerDiagnoseAufnahme_02.ParentId = entity.Id;
                entity.SekundaerDiagnoseAufnahme_02 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnoseAufnahme_02);
            }

            if (Einweisungsdiagnose_03 != null)
            {
                Einweisungsdiagnose_03.ParentId = entity.Id;
                entity.Einweisungsdiagnose_03 = mapper.Map<DIAG, tEvrara301Diagnose>(Einweisungsdiagnose_03);
            }

            if (SekundaerDiagnoseEinweisung_04 != null)
            {
                SekundaerDiagnoseEinweisung_04.ParentId = entity.Id;
                entity.SekundaerDiagnoseEinweisung_04 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnoseEinweisung_04);
            }

            // Hands the remaining setup to the base class with the same context, mapper,
            // resolution context and status.
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }

        /// <summary>
    /// DIAGEdiFabricEDIFACTcomposite
    /// </summary>
    public class DIAG : EdiSegmentBaseSegment<DIAG, tEvrara301Diagnose>,
        IEquatable<DIAG>,
        IEquatable<tEvrara301Diagnose>
    {
        /// <summary>
        /// Diagnoseschluessel_01 (position 1, id 2020)
        /// </summary>
        [Pos(1)]
        [Required]
        [StringLength(1, 9)]
        [DataElement("2020", typeof(EDIFACT_AN))]
        public string Diagnoseschluessel_01 { get; set; }
        
        /// <summary>
        /// Lokalisation_02 (position 2, id 2021)
        /// </summary>
        [Pos(2)]
        [StringLength(1)]
        [DataElement("2021", typeof(EDIFACT_A))]
        public string Lokalisation_02 { get; set; }
        
        /// <summary>
        /// Diagnosensicherheit_03 (position 3, id 7116)
        /// </summary>
        [Pos(3)]
        [StringLength(1)]
        [DataElement("7116", typeof(EDIFACT_AN))]
        public string Diagnosensicherheit_03 { get; set; }
        
        /// <summary>
        /// Set by the EAD slot setters to record which slot this diagnosis occupies; both equality
        /// checks below include it.
        /// </summary>
        public tEvrara301DiagnoseType DiagnoseType { get; set; }

        /// <summary>
        /// Id of the owning EAD entity, written by EAD.SetupRestOfEntity before mapping and read by
        /// IsValidChildEntity.
        /// </summary>
        public Guid ParentId { get; set; }

        public bool Equals(DIAG other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Diagnoseschluessel_01 is dereferenced directly, so this expects the required
            // diagnosis key to be set on this instance. The two optional elements match when both
            // are null or when they are equal by ordinal string comparison, so "A" and "a" differ.
            return
                Diagnoseschluessel_01.Equals(other.Diagnoseschluessel_01) &&
                (Lokalisation_02 == null && other.Lokalisation_02 == null || Lokalisation_02?.Equals(other.Lokalisation_02) == true) &&
                (Diagnosensicherheit_03 == null && other.Diagnosensicherheit_03 == null || Diagnosensicherheit_03?.Equals(other.Diagnosensicherheit_03) == true) &&
                DiagnoseType == other.DiagnoseType;
        }

        /// <summary>
        /// Same rules as Equals(DIAG), applied to a stored tEvrara301Diagnose; because DiagnoseType
        /// is included, a row saved for a different EAD slot does not match.
        /// </summary>
        public bool Equals(tEvrara301Diagnose other)
        {
            if (other == null)
            {
                return false;
            }

            return
                Diagnoseschluessel_01.Equals(other.Diagnoseschluessel_01) &&
                (Lokalisation_02 == null && other.Lokalisation_02 == null || Lokalisation_02?.Equals(other.Lokalisation_02) == true) &&
                (Diagnosensicherheit_03 == null && other.Diagnosensicherheit_03 == null || Diagnosensicherheit_03?.Equals(other.Diagnosensicherheit_03) == true) &&
                DiagnoseType == other.DiagnoseType;

        }

        /// <summary>
        /// Accepts a DIAG or a tEvrara301Diagnose; any other object, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is DIAG i && Equals(i)) ||
                   (obj is tEvrara301Diagnose o && Equals(o)) ||
                   false;
        }

        /// <summary>
        /// Decides membership on ParentId alone, so it returns true for every diagnosis of the same
        /// parent regardless of slot or key.
        /// </summary>
        public override bool IsValidChildEntity(tEvrara301Diagnose entity)
        {
            if (entity.ParentId == ParentId)
            {
                return true;
            }

            return false;
        }
    }

        /// <summary>
    /// OPERATIONEdiFabricEDIFACTcomposite
    /// </summary>
    public class OPERATION : EdiSegmentBaseSegment<OPERATION, tEvrara301Operation>,
        IEquatable<OPERATION>,
        IEquatable<tEvrara301Operation>
    {
        /// <summary>
        /// Prozedurenschluessel_01 (position 1, id 5022)
        /// </summary>
        [Pos(1)]
        [Required]
        [StringLength(1, 11)]
        [DataElement("5022", typeof(EDIFACT_AN))]
        public string Prozedurenschluessel_01 { get; set; }
        
        /// <summary>
        /// Lokalisation_02 (position 2, id 5023)
        /// </summary>
        [Pos(2)]
        [StringLength(1)]
        [DataElement("5023", typeof(EDIFACT_A))]
        public string Lokalisation_02 { get; set; }

        /// <summary>
        /// Plays the same role for procedures as DiagnoseType does in DIAG, and both equality
        /// checks include it.
        /// </summary>
        public tEvrara301OperationType OperationType { get; set; }

        /// <summary>
        /// Id of the owning entity; IsValidChildEntity compares stored operations against it.
        /// </summary>
        public Guid ParentId { get; set; }


        public bool Equals(OPERATION other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The required Prozedurenschluessel_01 is dereferenced directly and must be non-null
            // on this instance; Lokalisation_02 matches when both sides are null or equal.
            return
                Prozedurenschluessel_01.Equals(other.Prozedurenschluessel_01) &&
                (Lokalisation_02 == null && other.Lokalisation_02 == null || Lokalisation_02?.Equals(other.Lokalisation_02) == true) &&
                OperationType == other.OperationType;

        }

        /// <summary>
        /// Compares against a stored tEvrara301Operation with the same three rules as
        /// Equals(OPERATION), without a reference shortcut.
        /// </summary>
        public bool Equals(tEvrara301Operation other)
        {
            if (other == null)
            {
                return false;
            }

            return
                Prozedurenschluessel_01.Equals(other.Prozedurenschluessel_01) &&
                (Lokalisation_02 == null && other.Lokalisation_02 == null || Lokalisation_02?.Equals(other.Lokalisation_02) == true) &&
                OperationType == other.OperationType;
        }

        public override bool Equals(object obj)
        {
            // Any object other than an OPERATION or a tEvrara301Operation, including null, gives
            // false.
            return (obj is OPERATION i && Equals(i)) ||
                   (obj is tEvrara301Operation o && Equals(o)) ||
                   false;
        }

        /// <summary>
        /// Ownership check by ParentId alone, as in DIAG.
        /// </summary>
        public override bool IsValidChildEntity(tEvrara301Operation entity)
        {
            if (entity.ParentId == ParentId)
            {
                return true;
            }

            return false;
        }
    }
}
