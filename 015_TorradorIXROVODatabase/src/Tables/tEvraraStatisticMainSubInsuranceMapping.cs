
/*
 * Mapping row that pairs a main health insurance id with a sub health insurance id. Each id has a
 * navigation of type tEvraraStatisticMainInsurances.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraStatisticMainSubInsuranceMapping
{
    public int MainHealthInsuranceId { get; set; }

    public int SubHealthInsuranceId { get; set; }

    public virtual tEvraraStatisticMainInsurances MainInsurance { get; set; }

    public virtual tEvraraStatisticMainInsurances SubInsurance { get; set; }
}
