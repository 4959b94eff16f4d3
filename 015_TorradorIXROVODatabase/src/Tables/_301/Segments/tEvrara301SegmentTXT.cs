/*
 * Maps a TXT segment row holding one required text line of up to 70 characters. The row can attach
 * to a KOUB, MBEG or ANFM message through three nullable Guid keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentTXT : tEvraraAbstractGuidTable
{

    /// <summary>
    /// Nothing requires exactly one of the three keys to be set.
    /// </summary>
    [ForeignKey("KOUB")]
    public Guid? KoubMessageId { get; set; }
    public virtual tEvrara301KOUB KOUB { get; set; }

    [ForeignKey("MBEG")]
    public Guid? MbegMessageId { get; set; }
    public virtual tEvrara301MBEG MBEG { get; set; }

    [ForeignKey("ANFM")]
    public Guid? AnfmMessageId { get; set; }
    public virtual tEvrara301ANFM ANFM { get; set; }

    #region Properties
    [StringLength(70)]
    [Required]
    public string Klartext_01 { get; set; }
    #endregion Properties

}
