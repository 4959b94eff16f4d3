/*
 * Contact person row; only its ContactPersonID key is mapped in this class.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraContactPerson
{
    [Key]
    public int ContactPersonID { get; set; }
}
