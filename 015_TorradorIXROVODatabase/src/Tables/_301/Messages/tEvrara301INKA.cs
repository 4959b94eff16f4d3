/*
 * Maps an INKA message row for EF Core: mandatory FKT, INV and NAD segments through required Guid
 * foreign keys, and PVV and FHL collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.IXROVO.Database.Tables._301.Messages;
public class tEvrara301INKA : tEvrara301AbstractMessageTable
{

    #region Required

    [ForeignKey("FKT")]
    [Required]
    public Guid FktSegmentId { get; set; }
    public virtual tEvrara301SegmentFKT FKT { get; set; }

    [ForeignKey("INV")]
    [Required]
    public Guid InvSegmentId { get; set; }
    public virtual tEvrara301SegmentINV INV { get; set; }

    [ForeignKey("NAD")]
    [Required]
    public Guid NadSegmentId { get; set; }
    public virtual tEvrara301SegmentNAD NAD { get; set; }
    #endregion Required

    /// <summary>
    /// PVV rows attach here through their nullable InkaMessageId; the same PVV table also serves
    /// KAIN through a second key.
    /// </summary>
    public virtual List<tEvrara301SegmentPVV> PVVs { get; set; }

    public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
}
