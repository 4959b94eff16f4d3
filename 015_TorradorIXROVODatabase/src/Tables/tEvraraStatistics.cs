/*
 * Statistics entity whose single column is the integer key Id.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraStatistics
{
    [Key]
    public int Id { get; set; }
}
