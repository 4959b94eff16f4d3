/*
 * Hospital keyed by HospitalID and carrying its IK string.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraHospital
{
    [Key]
    public int HospitalID { get; set; }

    public string IK { get; set; }
}
