/*
 * Statistics entity keyed by Id. It carries the list of main/sub insurance mapping rows that refer
 * to it.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraStatisticMainInsurances
{
    [Key]
    public int Id { get; set; }

    public virtual List<tEvraraStatisticMainSubInsuranceMapping> MainSubInsuranceMappings { get; set; }
}
