/*
 * Statistics entity for sub insurances whose single column is the integer key Id.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraStatisticSubInsurances
{
    [Key]
    public int Id { get; set; }
}
