/*
 * Health insurer with its IK and name; complaints link here through HealthInsuranceID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraHealthInsurance
{
    [Key]
    public int HealthInsuranceID { get; set; }

    public string IK { get; set; }

    public string Name { get; set; }
}
