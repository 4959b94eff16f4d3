/*
 * Contact person of a law firm; LawFirmID names the firm, and LawFirm is its navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraLawFirmContactPerson
{
    [Key]
    public int LawFirmContactPersonID { get; set; }

    public int LawFirmID { get; set; }

    public virtual tEvraraLawFirm LawFirm { get; set; }
}
