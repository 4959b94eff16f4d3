/*
 * Lookup entity that pairs the integer key ReasonID with a Name.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraReason
{
    [Key]
    public int ReasonID { get; set; }

    public string Name { get; set; }
}
