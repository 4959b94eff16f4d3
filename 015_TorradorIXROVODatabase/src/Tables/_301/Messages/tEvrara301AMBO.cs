/*
 * Maps one AMBO message row for EF Core. It has seven mandatory one-to-one links to segment rows,
 * each held as a Guid foreign key, one optional ZLG link, and seven collections of repeating
 * segments whose keys sit on the segment tables. Each [ForeignKey] names the navigation property
 * beside it, so the Guid column and that navigation form a single relationship.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.IXROVO.Database.Tables._301.Messages;
public class tEvrara301AMBO : tEvrara301AbstractMessageTable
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

    [ForeignKey("CUX")]
    [Required]
    public Guid CuxSegmentId { get; set; }
    public virtual tEvrara301SegmentCUX CUX { get; set; }

    [ForeignKey("DPV")]
    [Required]
    public Guid DpvSegmentId { get; set; }
    public virtual tEvrara301SegmentDPV DPV { get; set; }

    [ForeignKey("REC")]
    [Required]
    public Guid RecSegmentId { get; set; }
    public virtual tEvrara301SegmentREC REC { get; set; }

    /// <summary>
    /// Guid? with no [Required] makes ZLG the only optional single segment here; the column may be
    /// null, and ZLG then stays null.
    /// </summary>
    [ForeignKey("ZLG")]
    public Guid? ZlgSegmentId { get; set; }
    public virtual tEvrara301SegmentZLG ZLG { get; set; }

    [ForeignKey("RZA")]
    [Required]
    public Guid RzaSegmentId { get; set; }
    public virtual tEvrara301SegmentRZA RZA { get; set; }
    #endregion Required

    /// <summary>
    /// None of these lists is initialised, so each stays null until EF Core loads or fixes it up,
    /// or code assigns one.
    /// </summary>
    public virtual List<tEvrara301SegmentBDG> BDGs { get; set; }

    public virtual List<tEvrara301SegmentPRZ> PRZs { get; set; }

    public virtual List<tEvrara301SegmentIBE> IBEs { get; set; }

    public virtual List<tEvrara301SegmentENA> ENAs { get; set; }

    public virtual List<tEvrara301SegmentEZV> EZVs { get; set; }

    public virtual List<tEvrara301SegmentLEI> LEIs { get; set; }

    public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
}
