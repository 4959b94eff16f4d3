/*
 * Maps an AUFN message row for EF Core with five mandatory one-to-one segment links, each a
 * [Required] Guid column paired with the navigation named in its [ForeignKey], and repeating EAD
 * and FHL segments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.IXROVO.Database.Tables._301.Messages;
public class tEvrara301AUFN : tEvrara301AbstractMessageTable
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

    [ForeignKey("DPV")]
    [Required]
    public Guid DpvSegmentId { get; set; }
    public virtual tEvrara301SegmentDPV DPV { get; set; }

    /// <summary>
    /// DPV and AUF go beyond the FKT, INV and NAD core that ANFM, INKA, KAIN and KANT carry.
    /// </summary>
    [ForeignKey("AUF")]
    [Required]
    public Guid AufSegmentId { get; set; }
    public virtual tEvrara301SegmentAUF AUF { get; set; }
    #endregion Required

    /// <summary>
    /// The key for each EAD row sits on the EAD table, not in a column here.
    /// </summary>
    public virtual List<tEvrara301SegmentEAD> EADs { get; set; }

    public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
}
