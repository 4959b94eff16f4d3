/*
 * Maps a DAU segment onto its database entity. The segment holds admission and discharge days, two
 * optional diagnoses, a start day for incapacity to work, and ventilation hours. Each DIAG setter
 * tags a non-null value with its slot's diagnosis type. AutoMapper skips both diagnosis members.
 * SetupRestOfEntity maps each diagnosis that is present by hand, after setting its ParentId to the
 * entity's Id, and then hands off to the base class. Unlike BDG, this class defines no custom
 * equality.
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
[Segment("DAU")]
public class DAU : EdiSegmentBaseSegment<DAU, tEvrara301SegmentDAU>
{
    /// <summary>
    /// Aufnahmetag
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(8)]
    [DataElement("3020", typeof(EDIFACT_AN))]
    [Pos(1)]
    public string Aufnahmetag_01 { get; set; }

    /// <summary>
    /// Entlassungstag
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(8)]
    [DataElement("3021", typeof(EDIFACT_AN))]
    [Pos(2)]
    public string Entlassungstag_02 { get; set; }

    /// <summary>
    /// Both diagnoses in this segment are optional, so each setter checks for null before tagging.
    /// </summary>
    private DIAG _nachfolgediagnose_03;

    /// <summary>
    /// Nachfolgediagnose
    /// ICD Diagnoseschlüssel
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Pos(3)]
    public DIAG Nachfolgediagnose_03
    {
        get => _nachfolgediagnose_03;
        set
        {
            _nachfolgediagnose_03 = value;
            if (_nachfolgediagnose_03 is not null)
            {
                // The tag records which of the two DIAG slots this diagnosis fills, since both
                // members share one type.
                _nachfolgediagnose_03.DiagnoseType = tEvrara301DiagnoseType.DAU_Nachfolgediagnose_03;
            }
        }
    }

    private DIAG _sekundaerDiagnoseArbeitsunfaehigkeit_04;

    /// <summary>
    /// Sekundär-/Nachbehandlungsdiagnose
    /// ICD Diagnoseschlüssel
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Pos(4)]
    public DIAG SekundaerDiagnoseArbeitsunfaehigkeit_04
    {
        get => _sekundaerDiagnoseArbeitsunfaehigkeit_04;
        set
        {
            _sekundaerDiagnoseArbeitsunfaehigkeit_04 = value;
            if (_sekundaerDiagnoseArbeitsunfaehigkeit_04 is not null)
            {
                _sekundaerDiagnoseArbeitsunfaehigkeit_04.DiagnoseType = tEvrara301DiagnoseType.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04;
            }
        }
    }

    /// <summary>
    /// Arbeitsunfähigkeit begründet ab
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(8)]
    [DataElement("3022", typeof(EDIFACT_AN))]
    [Pos(5)]
    public string ArbeitsunfaehigkeitBegruendetAb_05 { get; set; }

    /// <summary>
    /// Beatmungsstunden
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 4)]
    [DataElement("3023", typeof(EDIFACT_AN))]
    [Pos(6)]
    public string Beatmungsstunden_06 { get; set; }

    /// <summary>
    /// Both diagnosis members are left out of the automatic map and are built in SetupRestOfEntity
    /// once ParentId can be set.
    /// </summary>
    protected internal override Action<IMappingExpression<DAU, tEvrara301SegmentDAU>> DtoToEntityProjection =>
        opts =>
        {
            opts.ForMember(dest => dest.Nachfolgediagnose_03, opt => opt.Ignore());
            opts.ForMember(dest => dest.SekundaerDiagnoseArbeitsunfaehigkeit_04, opt => opt.Ignore());
        };

    public override tEvrara301SegmentDAU SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentDAU entity,
        IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
    {
        // A missing diagnosis is not mapped at all, and the entity's member is left untouched.
        if (Nachfolgediagnose_03 is not null)
        {
            // ParentId goes onto the DTO before mapping, so mapper.Map sees it.
            Nachfolgediagnose_03.ParentId = entity.Id;
            entity.Nachfolgediagnose_03 = mapper.Map<DIAG, tEvrara301Diagnose>(Nachfolgediagnose_03);
        }
        
        if (SekundaerDiagnoseArbeitsunfaehigkeit_04 is not null)
        {
            SekundaerDiagnoseArbeitsunfaehigkeit_04.ParentId = entity.Id;
            entity.SekundaerDiagnoseArbeitsunfaehigkeit_04 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnoseArbeitsunfaehigkeit_04);
        }

        // The base class then finishes setting up the entity.
        return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
    }
}
