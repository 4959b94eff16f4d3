/*
 * Maps the smallest message type here: one mandatory FKT segment through a required Guid foreign
 * key and a collection of FHL rows whose keys sit on the FHL table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.IXROVO.Database.Tables._301.Messages;

public class tEvrara301FEHL : tEvrara301AbstractMessageTable
{

    #region Required

    [ForeignKey("FKT")]
    [Required]
    public Guid FktSegmentId { get; set; }
    public virtual tEvrara301SegmentFKT FKT { get; set; }
    #endregion Required

    public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
}
