/*
 * Law firm with a name and its contact persons; lawsuits reference it by LawFirmID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraLawFirm
{
    [Key]
    public int LawFirmID { get; set; }

    public string Name { get; set; }

    public virtual List<tEvraraLawFirmContactPerson> LawFirmContactPersons { get; set; }
}
