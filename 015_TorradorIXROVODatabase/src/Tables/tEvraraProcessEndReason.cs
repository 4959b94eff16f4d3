/*
 * Lookup entity whose single column is the integer primary key ProcessEndReasonID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraProcessEndReason
{
    [Key]
    public int ProcessEndReasonID { get; set; }
}
