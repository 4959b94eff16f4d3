using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// RZA Caseinformation
    /// Fachabteilung, Arzt- und Betriebsstättennummer des überweisenden Arztes, 
    /// Zahnarztnummer des überweisenden Zahnarztes, Überweisungsdiagnose, 
    /// Datum der Überweisung in die ASV, Arzt- und Standortnummer des KV-ASV-Ermächtigten.
    /// </summary>
    [Serializable()]
    [Segment("RZA")]
    public class RZA : EdiSegmentBaseSegment<RZA, tEvrara301SegmentRZA>
    {
        /// <summary>
        /// DE7110 Fachabteilung M an..4
        /// </summary>
        [Required]
        [StringLength(4)]
        [DataElement("7110", typeof(EDIFACT_AN))]
        [Pos(1)]
        public string Fachabteilung_01 { get; set; }
        /// <summary>
        /// DE7111 Arztnummer des überweisenden Arztes C an..9
        /// </summary>
        [StringLength(1, 9)]
        [DataElement("7111", typeof(EDIFACT_AN))]
        [Pos(2)]
        public string ArztnummerDesUeberweisendenArztes_02 { get; set; }
        /// <summary>
        /// DE7112 Betriebsstättennummer des überweisenden Arztes C an..9
        /// </summary>
        [StringLength(1, 9)]
        [DataElement("7112", typeof(EDIFACT_AN))]
        [Pos(3)]
        public string BetriebsstaettennummerDesUeberweisendenArztes_03 { get; set; }
        /// <summary>
        /// DE7113 Zahnarztnummer des überweisenden Zahnarztes C an..9
        /// </summary>
        [StringLength(1, 9)]
        [DataElement("7113", typeof(EDIFACT_AN))]
        [Pos(4)]
        public string ZahnarztnummerDesUeberweisendenZahnarztes_04 { get; set; }
        /// <summary>
        /// DE7114 Überweisungsdiagnose C an..5
        /// </summary>
        private DIAG _ueberweisungsdiagnose05;

        /// <summary>
        /// The diagnosis is a nested segment rather than a plain data element, so it carries only a
        /// position; its own attributes define its content.
        /// </summary>
        [Pos(5)]
        public DIAG Ueberweisungsdiagnose_05
        {
            get
            {
                return _ueberweisungsdiagnose05;
            }
            // Assigning a diagnosis stamps it as the referral diagnosis, so the same DIAG class
            // serves both positions and the type tells them apart after storage.
            set
            {
                _ueberweisungsdiagnose05 = value;
                // Null clears the slot without stamping anything.
                if (_ueberweisungsdiagnose05 != null)
                {
                    _ueberweisungsdiagnose05.DiagnoseType = tEvrara301DiagnoseType.RZA_Ueberweisungsdiagnose_05; // "20"
                }
            }
        }
        /// <summary>
        /// DE7115 Sekundärdiagnose (Überweisungszeile 2) C an..5
        /// </summary>
        private DIAG _sekundaerDiagnose06;

        /// <summary>
        /// Second diagnosis slot; same pattern as position 5 but stamped as the secondary
        /// diagnosis.
        /// </summary>
        [Pos(6)]
        public DIAG SekundaerDiagnose_06
        {
            get
            {
                return _sekundaerDiagnose06;
            }
            // The type is set on every assignment, so a DIAG object moved here from position 5 is
            // retyped; sharing one instance between both slots leaves it with whichever type was
            // assigned last.
            set
            {
                _sekundaerDiagnose06 = value;
                if (_sekundaerDiagnose06 != null)
                {
                    _sekundaerDiagnose06.DiagnoseType = tEvrara301DiagnoseType.RZA_SekundaerDiagnose_06; //"21"
                }
            }
        }
        /// <summary>
        /// DE7117 Arztnummer des Belegarztes/kooperierenden Vertragsarztes C an..9
        /// </summary>
        [StringLength(1, 9)]
        [DataElement("7117", typeof(EDIFACT_AN))]
        [Pos(7)]
        public string ArztnummerDesBelegarztesKooperierendenVertragsarztes_07 { get; set; }
        /// <summary>
        /// DE7118 Arztnummer eines weiteren kooperierenden Vertragsarztes C an..9
        /// </summary>
        [StringLength(1, 9)]
        [DataElement("7118", typeof(EDIFACT_AN))]
        [Pos(8)]
        public string ArztnummerEinesWeiterenKooperierendenVertragsarztes_08 { get; set; }
        /// <summary>
        /// DE7119 Standortnummer/Betriebsstättennummer C an..9
        /// </summary>
        [StringLength(1, 9)]
        [DataElement("7119", typeof(EDIFACT_AN))]
        [Pos(9)]
        public string StandortnummerBetriebsstaettennummer_09 { get; set; }
        /// <summary>
        /// DE7120 Datum der Überweisung in die ASV C an..8
        /// </summary>
        [StringLength(8)]
        [DataElement("7120", typeof(EDIFACT_AN))]
        [Pos(10)]
        public string DatumDerUeberweisungInDieASV_10 { get; set; }
        /// <summary>
        /// DE7121 KVB-Bezirk M an..2
        /// </summary>
        [Required]
        [StringLength(2)]
        [DataElement("7121", typeof(EDIFACT_AN))]
        [Pos(11)]
        public string KVBezirk_11 { get; set; }
        /// <summary>
        /// DE7122 EBM-Version C an..8
        /// </summary>
        [StringLength(8)]
        [DataElement("7122", typeof(EDIFACT_AN))]
        [Pos(12)]
        public string EBMVersion_12 { get; set; }

        /// <summary>
        /// Both diagnosis members are skipped by the automatic mapping because they need a parent
        /// id before mapping; SetupRestOfEntity fills them in.
        /// </summary>
        protected internal override Action<IMappingExpression<RZA, tEvrara301SegmentRZA>> DtoToEntityProjection
        {
            get
            {
                return opts =>
                {
                    opts.ForMember(dest => dest.Ueberweisungsdiagnose_05, opt => opt.Ignore());
                    opts.ForMember(dest => dest.SekundaerDiagnose_06, opt => opt.Ignore());
                };
            }
        }

        /// <summary>
        /// Maps each present diagnosis after the entity exists, so the parent id taken from the
        /// entity can be written into the DIAG first. Missing diagnoses leave the entity members
        /// untouched.
        /// </summary>
        public override tEvrara301SegmentRZA SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentRZA entity,
            AutoMapper.IRuntimeMapper mapper, AutoMapper.ResolutionContext ctx, ISuccessOrErrors status)
        {
            if (Ueberweisungsdiagnose_05 != null) {
                // Must precede the Map call so the mapped tEvrara301Diagnose carries the link to this
                // RZA row; this also mutates the DIAG held by the segment.
                Ueberweisungsdiagnose_05.ParentId = entity.Id;
                entity.Ueberweisungsdiagnose_05 = mapper.Map<DIAG, tEvrara301Diagnose>(Ueberweisungsdiagnose_05);
            }
            if (SekundaerDiagnose_06 != null) {
                SekundaerDiagnose_06.ParentId = entity.Id;
                entity.SekundaerDiagnose_06 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnose_06);
            }
            // Base setup runs last, after both diagnoses are attached to the entity.
            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
        }
    }
}
