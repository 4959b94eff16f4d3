/*
 * Maps an ENTL message row for EF Core: mandatory FKT, INV, NAD, DPV and DAU segments linked
 * through required Guid columns, STA rows linked back through their nullable EntlMessageId, and
 * six further collections of repeating segments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.IXROVO.Database.Tables._301.Messages;

public class tEvrara301ENTL : tEvrara301AbstractMessageTable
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

    /// <summary>
    /// Although this collection sits in the Required region, it carries no annotation, so the
    /// mapping sets no minimum count of STA rows.
    /// </summary>
    public virtual List<tEvrara301SegmentSTA> STAs { get; set; }

    [ForeignKey("DPV")]
    [Required]
    public Guid DpvSegmentId { get; set; }
    public virtual tEvrara301SegmentDPV DPV { get; set; }

    [ForeignKey("DAU")]
    [Required]
    public Guid DAUSegmentId { get; set; }
    public virtual tEvrara301SegmentDAU DAU { get; set; }
    #endregion Required

    /// <summary>
    /// All six lists start null, because nothing initialises them.
    /// </summary>
    public virtual List<tEvrara301SegmentETL> ETLs { get; set; }

    public virtual List<tEvrara301SegmentOKN> OKNs { get; set; }

    public virtual List<tEvrara301SegmentEBG> EBGs { get; set; }

    public virtual List<tEvrara301SegmentFAB> FABs { get; set; }

    public virtual List<tEvrara301SegmentIBE> IBEs { get; set; }

    public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
}
