/*
 * Maps a PVV segment row that can belong to an INKA or a KAIN message through two nullable Guid
 * keys. The row owns a list of PVT rows and stores three required text fields, each capped by
 * [StringLength].
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentPVV : tEvraraAbstractGuidTable
{

    /// <summary>
    /// Both keys may be null, and nothing here requires exactly one of them to be set.
    /// </summary>
    [ForeignKey("INKA")]
    public Guid? InkaMessageId { get; set; }
    public virtual tEvrara301INKA INKA { get; set; }

    [ForeignKey("KAIN")]
    public Guid? KainMessageId { get; set; }
    public virtual tEvrara301KAIN KAIN { get; set; }

    public virtual List<tEvrara301SegmentPVT> PVTs { get; set; }

    #region Properties
    [StringLength(5)]
    [Required]
    public string Information_01 { get; set; }

    [StringLength(20)]
    [Required]
    public string Rechnungsnummer_02 { get; set; }

    [StringLength(8)]
    [Required]
    public string Rechnungsdatum_03 { get; set; }
    #endregion Properties

}
