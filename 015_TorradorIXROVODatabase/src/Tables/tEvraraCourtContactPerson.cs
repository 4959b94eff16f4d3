/*
 * Contact person of a court; CourtID names the court, and Court is its navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraCourtContactPerson
{
    [Key]
    public int CourtContactPersonID { get; set; }

    public int CourtID { get; set; }

    public virtual tEvraraCourt Court { get; set; }
}
