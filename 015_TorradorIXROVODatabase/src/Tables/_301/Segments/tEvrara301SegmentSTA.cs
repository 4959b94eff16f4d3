/*
 * Maps an STA segment row that can attach to an ENTL or RECH message through nullable Guid keys.
 * It is also reachable from KHIN and stores three required text fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentSTA : tEvraraAbstractGuidTable
{

    [ForeignKey("ENTL")]
    public Guid? EntlMessageId { get; set; }
    public virtual tEvrara301ENTL ENTL { get; set; }

    /// <summary>
    /// Unlike ENTL and RECH, KHIN has no key property on this side.
    /// </summary>
    public virtual tEvrara301KHIN KHIN { get; set; }

    [ForeignKey("RECH")]
    public Guid? RechMessageId { get; set; }
    public virtual tEvrara301RECH RECH { get; set; }

    #region Properties
    [StringLength(9)]
    [Required]
    public string Standortnummer_01 { get; set; }

    [StringLength(8)]
    [Required]
    public string StandortEnde_02 { get; set; }

    [StringLength(4)]
    [Required]
    public string StandortEndeUhrzeit_03 { get; set; }
    #endregion Properties
}
