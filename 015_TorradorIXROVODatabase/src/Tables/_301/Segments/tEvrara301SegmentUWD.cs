/*
 * Maps a UWD segment row reachable from a SAMU message, with no key column on this side. It holds
 * three required text fields and one optional one, all length-capped.
 */
using System.ComponentModel.DataAnnotations;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentUWD : tEvraraAbstractGuidTable
{

    public virtual tEvrara301SAMU SAMU { get; set; }

    #region Properties
    [StringLength(10)]
    [Required]
    public string RechungsbetragSumme_01 { get; set; }

    [StringLength(10)]
    [Required]
    public string RechungsbetragZurZahlungAngewiesen_02 { get; set; }

    /// <summary>
    /// This is the only field here that may be null.
    /// </summary>
    [StringLength(9)]
    public string IKDesKrankenhausesFuerZahlungsweg_03 { get; set; }

    [StringLength(10)]
    [Required]
    public string Sammelbelegnummer_04 { get; set; }
    #endregion Properties
}
