/*
 * Maps an RZA segment row that AMBO links one-to-one through its required RzaSegmentId. The row
 * keeps one required text field, nine optional ones capped by [StringLength], and two optional
 * links into the shared diagnosis table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentRZA : tEvraraAbstractGuidTable
{

    /// <summary>
    /// No key column sits on this side; AMBO holds RzaSegmentId, so reaching AMBO from here relies
    /// on EF Core pairing this navigation with that relationship.
    /// </summary>
    public virtual tEvrara301AMBO AMBO { get; set; }

    #region Properties
    [StringLength(4)]
    [Required]
    public string Fachabteilung_01 { get; set; }

    [StringLength(9)]
    public string ArztnummerDesUeberweisendenArztes_02 { get; set; }

    [StringLength(9)]
    public string BetriebsstaettennummerDesUeberweisendenArztes_03 { get; set; }

    [StringLength(9)]
    public string ZahnarztnummerDesUeberweisendenZahnarztes_04 { get; set; }

    /// <summary>
    /// Both diagnoses point to the same tEvrara301Diagnose table. The explicit ForeignKey names keep
    /// EF Core from confusing the two relationships, and each one is optional.
    /// </summary>
    [ForeignKey("Ueberweisungsdiagnose_05")]
    public Guid? Ueberweisungsdiagnose_05_Id { get; set; }
    public virtual tEvrara301Diagnose Ueberweisungsdiagnose_05 { get; set; }

    [ForeignKey("SekundaerDiagnose_06")]
    public Guid? SekundaerDiagnose_06_Id { get; set; }
    public virtual tEvrara301Diagnose SekundaerDiagnose_06 { get; set; }

    /// <summary>
    /// From here on, the text fields are optional and may be stored as null.
    /// </summary>
    [StringLength(9)]
    public string ArztnummerDesBelegarztesKooperierendenVertragsarztes_07 { get; set; }

    [StringLength(9)]
    public string ArztnummerEinesWeiterenKooperierendenVertragsarztes_08 { get; set; }

    [StringLength(9)]
    public string StandortnummerBetriebsstaettennummer_09 { get; set; }

    /// <summary>
    /// The date is held as up to eight characters of text, not as a DateTime.
    /// </summary>
    [StringLength(8)]
    public string DatumDerUeberweisungInDieASV_10 { get; set; }

    [StringLength(2)]
    public string KVBezirk_11 { get; set; }

    [StringLength(8)]
    public string EBMVersion_12 { get; set; }
    #endregion Properties
}
