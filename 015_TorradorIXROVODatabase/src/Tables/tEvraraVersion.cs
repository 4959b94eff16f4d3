/*
 * Lookup entity whose single column is the integer key VersionID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraVersion
{
    [Key]
    public int VersionID { get; set; }
}
