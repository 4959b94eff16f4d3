/*
 * Models the ETL segment with seven positions: four required strings, a required main diagnosis
 * and an optional secondary diagnosis held as DIAG objects, and an optional nine-character string.
 * The diagnosis setters stamp each DIAG with the diagnosis type that matches its slot. When the
 * segment becomes its tEvrara301SegmentETL entity, the automatic member mapping skips both
 * diagnoses. SetupRestOfEntity then maps them, gives each the parent's Id and hands on to the base
 * implementation. Equality compares all fields and treats two missing secondary diagnoses as
 * equal.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    [Serializable]
    [Segment($"{nameof(ETL)}")] 
    public class ETL:
        EdiSegmentBaseSegment<ETL, tEvrara301SegmentETL>,
        IEquatable<ETL>,
        IEquatable<tEvrara301SegmentETL>
    {
        /// <summary>
        /// Tag der Entlassung/Verlegung
        /// </summary>
        [Required]
        [Pos(1)]
        [DataElement("3030", typeof(EDIFACT_AN))]  
        [StringLength(8)]
        public string TagDerEntlassungVerlegung_01 { get; set; }


        /// <summary>
        /// Entlassung/Verlegung, Uhrzeit
        /// </summary>
        [Required]
        [Pos(2)]
        [DataElement("3031", typeof(EDIFACT_AN))]  
        [StringLength(4)]
        public string EntlassungVerlegungUhrzeit_02 { get; set; }


        /// <summary>
        /// Entlassungs-/Verlegungsgrund
        /// </summary>
        [Required]
        [Pos(3)]
        [DataElement("3032", typeof(EDIFACT_AN))]  
        [StringLength(3)]
        public string EntlassungVerlegungGrund_03 { get; set; }


        /// <summary>
        /// Fachabteilung
        /// </summary>
        [Required]
        [Pos(4)]
        [DataElement("3033", typeof(EDIFACT_AN))]  
        [StringLength(4)]
        public string Fachabteilung_04 { get; set; }


        /// <summary>
        /// Hauptdiagnose
        /// </summary>
        [Required]
        [Pos(5)]
        public DIAG Hauptdiagnose_05
        {
            get => _hauptdiagnose05;
            set
            {
                _hauptdiagnose05 = value;
                // The setter dereferences the value, so it expects a non-null DIAG; the type marks
                // the object as this segment's main diagnosis.
                _hauptdiagnose05.DiagnoseType = tEvrara301DiagnoseType.ETL_Hauptdiagnose_05;
            }
        }
        DIAG _hauptdiagnose05;


        /// <summary>
        /// Sekundärdiagnoseart und Sekundärdiagnose
        /// </summary>
        [Pos(6)]
        public DIAG SekundaerDiagnose_06
        {
            get => _sekundaerDiagnose06;
            set 
            {
                _sekundaerDiagnose06 = value; 
                // Unlike the main diagnosis, null is accepted here, so an absent secondary
                // diagnosis can be assigned without setting a type.
                if (_sekundaerDiagnose06 != null)
                    _sekundaerDiagnose06.DiagnoseType = tEvrara301DiagnoseType.ETL_SekundaerDiagnose_06;
            }
        }
        DIAG _sekundaerDiagnose06;


        /// <summary>
        /// IK der aufnehmenden Institution
        /// </summary>
        [Pos(7)]
        [DataElement("3034", typeof(EDIFACT_AN))]  
        [StringLength(9)]
        public string IKDerAufnehmendenInstitution_07 { get; set; }
    
    
        public override Profile GetMapperProfile()
        {
            var profile = base.GetMapperProfile();
            // Adds a self-map for the entity type limited by MaxDepth(1), so AutoMapper goes no
            // more than one level deep when mapping an entity onto another.
            profile.CreateMap<tEvrara301SegmentETL, tEvrara301SegmentETL>()
                .MaxDepth(1);
            return profile;
        }


        protected internal override Action<IMappingExpression<ETL, tEvrara301SegmentETL>> DtoToEntityProjection =>
            opts =>
            {
                // Both diagnoses are skipped by the automatic projection because SetupRestOfEntity
                // maps them explicitly, where each also receives the entity's Id as ParentId.
                opts.ForMember(dest => dest.Hauptdiagnose_05, opt => opt.Ignore());
                opts.ForMember(dest => dest.SekundaerDiagnose_06, opt => opt.Ignore());
            };


        public bool Equals(ETL other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // The secondary diagnosis matches when both sides are null, or when this side is set
            // and its Equals accepts the other. A set value against a null, or a null against a
            // set value, is unequal.
            return 
                TagDerEntlassungVerlegung_01 == other.TagDerEntlassungVerlegung_01 && EntlassungVerlegungUhrzeit_02 == other.EntlassungVerlegungUhrzeit_02 && EntlassungVerlegungGrund_03 == other.EntlassungVerlegungGrund_03 && Fachabteilung_04 == other.Fachabteilung_04 &&
                Hauptdiagnose_05.Equals(other.Hauptdiagnose_05) && (
                (SekundaerDiagnose_06 == null && other.SekundaerDiagnose_06 == null) || (SekundaerDiagnose_06?.Equals(other.SekundaerDiagnose_06) ?? false)) &&
                IKDerAufnehmendenInstitution_07 == other.IKDerAufnehmendenInstitution_07;
        }


        public bool Equals(tEvrara301SegmentETL other)
        {
            if (other == null) return false;
            // Same comparison against the entity; Hauptdiagnose_05 goes through DIAG's own Equals
            // with the entity's diagnosis as the argument.
            return TagDerEntlassungVerlegung_01 == other.TagDerEntlassungVerlegung_01 && EntlassungVerlegungUhrzeit_02 == other.EntlassungVerlegungUhrzeit_02 && EntlassungVerlegungGrund_03 == other.EntlassungVerlegungGrund_03 && Fachabteilung_04 == other.Fachabteilung_04 &&
                Hauptdiagnose_05.Equals(other.Hauptdiagnose_05) && (
                (SekundaerDiagnose_06 == null && other.SekundaerDiagnose_06 == null) || (SekundaerDiagnose_06?.Equals(other.SekundaerDiagnose_06) ?? false)) &&
                IKDerAufnehmendenInstitution_07 == other.IKDerAufnehmendenInstitution_07;
        }


        public override bool Equals(object obj)
        {
            // Routes ETL and tEvrara301SegmentETL to the typed overloads; any other object, or
            // null, is unequal.
            return obj switch
            {
                ETL segment => Equals(segment),
                tEvrara301SegmentETL entity => Equals(entity),
                _ => false
            };
        }


        public override tEvrara301SegmentETL SetupRestOfEntity(
            IXROVOAppDbContext context, tEvrara301SegmentETL entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            // ParentId is set on the DIAG before mapping, so the tEvrara301Diagnose is built from
            // a DIAG that already points at this entity.
            this.Hauptdiagnose_05.ParentId = entity.Id;
            entity.Hauptdiagnose_05 = mapper.Map<DIAG, tEvrara301Diagnose>(this.Hauptdiagnose_05);

            // The secondary diagnosis is optional, so it is mapped only when present; otherwise
            // the entity's value is left as it is.
            if (this.SekundaerDiagnose_06 != null)
            {
                this.SekundaerDiagnose_06.ParentId = entity.Id;
                entity.SekundaerDiagnose_06 = mapper.Map<DIAG, tEvrara301Diagnose>(this.SekundaerDiagnose_06);
            }

            // The base implementation runs last, after both diagnoses are attached to the entity.
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }
}
