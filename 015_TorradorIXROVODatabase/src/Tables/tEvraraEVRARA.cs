/*
 * Table keyed by EVRARAID; no other column is mapped here.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraEVRARA
{
    [Key]
    public int EVRARAID { get; set; }
}
