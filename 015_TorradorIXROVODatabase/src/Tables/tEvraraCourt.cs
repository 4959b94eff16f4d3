/*
 * Court keyed by CourtID, with its contact persons held as a navigation list.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraCourt
{
    [Key]
    public int CourtID { get; set; }

    public virtual List<tEvraraCourtContactPerson> CourtContactPersons { get; set; }
}
