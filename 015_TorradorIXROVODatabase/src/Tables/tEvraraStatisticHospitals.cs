/*
 * Statistics entity whose single column is the integer key HospitalId.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraStatisticHospitals
{
    [Key]
    public int HospitalId { get; set; }
}
