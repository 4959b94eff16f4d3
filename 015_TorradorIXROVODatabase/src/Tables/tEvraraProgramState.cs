/*
 * Entity keyed by the string PropertieName that stores one StateDate for each name.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraProgramState
{
    [Key]
    public string PropertieName { get; set; }

    public DateTime StateDate { get; set; }
}
