/*
 * Maps a BDG diagnosis segment, read through EdiFabric's segment attributes, onto its database
 * entity. Each of the two DIAG members gets a diagnosis-type tag when it is assigned, and that tag
 * tells the two apart because they share one type. AutoMapper is told to skip both members.
 * SetupRestOfEntity then maps them by hand, after giving each one the entity's Id as ParentId. The
 * Equals overloads compare the segment field by field, either with another BDG or with a stored
 * tEvrara301SegmentBDG.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
using System.Linq.Expressions;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

[Serializable]
[Segment("BDG")]
public class BDG : EdiSegmentBaseSegment<BDG, tEvrara301SegmentBDG>, IEquatable<BDG>, IEquatable<tEvrara301SegmentBDG>
{
    /// <summary>
    /// Backing fields let the setters stamp each assigned diagnosis with the slot it fills.
    /// </summary>
    private DIAG _behandlungsdiagnose01;
    private DIAG _sekundaerDiagnose02;

    /// <summary>
    /// Behandlungsdiagnose
    /// ICD Diagnoseschlüssel
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [Pos(1)]
    public DIAG Behandlungsdiagnose_01
    {
        get => _behandlungsdiagnose01;
        set
        {
            _behandlungsdiagnose01 = value;
            // The setter dereferences value with no null check, so a non-null diagnosis is
            // expected here, in line with the Required attribute.
            _behandlungsdiagnose01.DiagnoseType = tEvrara301DiagnoseType.BDG_Behandlungsdiagnose_01;
        }
    }

    /// <summary>
    /// Sekundär-/Nachbehandlungsdiagnose
    /// ICD Diagnoseschlüssel
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Pos(2)]
    public DIAG SekundaerDiagnose_02
    {
        get => _sekundaerDiagnose02;
        set
        {
            _sekundaerDiagnose02 = value;
            // The secondary diagnosis is optional, so a null is stored without tagging.
            if (_sekundaerDiagnose02 is not null)
            {
                _sekundaerDiagnose02.DiagnoseType = tEvrara301DiagnoseType.BDG_SekundaerDiagnose_02;
            }
        }
    }

    /// <summary>
    /// Diagnoseart
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(1)]
    [DataElement("7113", typeof(EDIFACT_AN))]
    [Pos(3)]
    public string Diagnoseart_03 { get; set; }

    /// <summary>
    /// Teammitgliedsidentifikation
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(9)]
    [DataElement("7114", typeof(EDIFACT_AN))]
    [Pos(4)]
    public string Teammitgliedsidentifikation_04 { get; set; }

    /// <summary>
    /// Standortnummer
    /// oder
    /// Betriebsstättennummer Therapeutisch Tätiger
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(9)]
    [DataElement("7115", typeof(EDIFACT_AN))]
    [Pos(5)]
    public string StandortnummerBetriebsstaettennummer_05 { get; set; }

    /// <summary>
    /// Fachabteilung im Krankenhaus
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(4)]
    [DataElement("7116", typeof(EDIFACT_AN))]
    [Pos(6)]
    public string FachabteilungHSA_06 { get; set; }

    /// <summary>
    /// Erster Tag der Mitbehandlung am Standort
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(8)]
    [DataElement("7117", typeof(EDIFACT_AN))]
    [Pos(7)]
    public string ErsterTagMitbehandlungStandort_07 { get; set; }

    public bool Equals(BDG other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The two-argument Equals is the static object.Equals overload. It treats two nulls as
        // equal and one null as unequal, and otherwise defers to the left value's Equals. That
        // lets the optional strings and diagnoses be compared without separate null checks.
        return Equals(other.Behandlungsdiagnose_01, Behandlungsdiagnose_01) && Equals(other.SekundaerDiagnose_02, SekundaerDiagnose_02) && Equals(other.Diagnoseart_03, Diagnoseart_03) && Equals(other.Teammitgliedsidentifikation_04, Teammitgliedsidentifikation_04) && Equals(other.StandortnummerBetriebsstaettennummer_05, StandortnummerBetriebsstaettennummer_05) && Equals(other.FachabteilungHSA_06, FachabteilungHSA_06) && Equals(other.ErsterTagMitbehandlungStandort_07, ErsterTagMitbehandlungStandort_07);
    }

    public bool Equals(tEvrara301SegmentBDG other)
    {
        if (other is null) return false;
        // For the optional secondary diagnosis, both sides null counts as equal. If this side is
        // null and the entity's is not, ?. yields null, which is not == true, so the result is
        // false.
        return Behandlungsdiagnose_01.Equals(other.Behandlungsdiagnose_01) &&
               (SekundaerDiagnose_02 is null && other.SekundaerDiagnose_02 is null ||
                SekundaerDiagnose_02?.Equals(other.SekundaerDiagnose_02) == true)  &&
               Equals(other.Diagnoseart_03, Diagnoseart_03) &&
               Equals(other.Teammitgliedsidentifikation_04, Teammitgliedsidentifikation_04) &&
               Equals(other.StandortnummerBetriebsstaettennummer_05, StandortnummerBetriebsstaettennummer_05) &&
               Equals(other.FachabteilungHSA_06, FachabteilungHSA_06) && Equals(other.ErsterTagMitbehandlungStandort_07, ErsterTagMitbehandlungStandort_07);
    }

    public override bool Equals(object obj)
    {
        // Dispatches on the runtime type to one of the typed overloads. A null obj matches neither
        // pattern and returns false.
        if (obj is BDG otherDto)
        {
            return Equals(otherDto);
        }

        if (obj is tEvrara301SegmentBDG otherEntity)
        {
            return Equals(otherEntity);
        }

        return false;
    }

    /// <summary>
    /// Both diagnosis members are left out of the automatic DTO-to-entity map because each needs a
    /// ParentId first. SetupRestOfEntity maps them by hand instead.
    /// </summary>
    protected internal override Action<IMappingExpression<BDG, tEvrara301SegmentBDG>> DtoToEntityProjection =>
        opts => 
        {
            opts.ForMember(dest => dest.Behandlungsdiagnose_01, opt => opt.Ignore());
            opts.ForMember(dest => dest.SekundaerDiagnose_02, opt => opt.Ignore());
        };

    public override tEvrara301SegmentBDG SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentBDG entity,
        IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
    {
        // ParentId is written onto the DTO before mapping, so the value is already there when
        // mapper.Map reads it.
        Behandlungsdiagnose_01.ParentId = entity.Id;
        entity.Behandlungsdiagnose_01 = mapper.Map<DIAG, tEvrara301Diagnose>(Behandlungsdiagnose_01);

        // When the secondary diagnosis is absent, entity.SekundaerDiagnose_02 keeps whatever value
        // it already had.
        if (SekundaerDiagnose_02 is not null)
        {
            SekundaerDiagnose_02.ParentId = entity.Id;
            entity.SekundaerDiagnose_02 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnose_02);
        }

        // The base class then finishes setting up the entity.
        return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
    }
}
