/*
 * Maps a ZLG segment row with two required text fields, reachable from AMBO, RECH, ZAAO or ZAHL
 * messages. AMBO links to it through the nullable ZlgSegmentId, so an AMBO may have no ZLG row.
 */
using System.ComponentModel.DataAnnotations;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentZLG : tEvraraAbstractGuidTable
{

    public virtual tEvrara301AMBO AMBO { get; set; }

    public virtual tEvrara301RECH RECH { get; set; }

    public virtual tEvrara301ZAAO ZAAO { get; set; }

    public virtual tEvrara301ZAHL ZAHL { get; set; }

    #region Properties
    [StringLength(6)]
    [Required]
    public string Zuzaehlungsbetrag_01 { get; set; }

    [StringLength(1)]
    [Required]
    public string Zuzahlungskennzeichen_02 { get; set; }
    #endregion Properties

}
