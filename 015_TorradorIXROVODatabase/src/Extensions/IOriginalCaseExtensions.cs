/*
 * Derives LOS in whole days from a case's AdmDate and SepDate, ignoring the time of day. A
 * same-day stay counts as 1, and a missing date or a separation before admission gives null.
 */
using Torrador.IXROVO.Database.Interfaces;

namespace Torrador.IXROVO.Database.Extensions;

public static class IOriginalCaseExtensions
{
    public static int? CalculateLos(this IOriginalCase cse)
    {
        if (cse.AdmDate != null && cse.SepDate != null && cse.AdmDate.Value.Date != cse.SepDate.Value.Date)
        {
            DateTime adm = Convert.ToDateTime(cse.AdmDate).Date;
            // Both dates are truncated to midnight first. An admission at 23:00 and a separation
            // at 01:00 two days later are therefore 2.0 days apart, which gives 2.
            double los = (Convert.ToDateTime(cse.SepDate).Date - adm).TotalDays;

            return los > 0 ? Convert.ToInt32(los) : null;
        }

        if (cse.AdmDate != null && cse.SepDate != null && cse.AdmDate.Value.Date == cse.SepDate.Value.Date)
        {
            return 1;
        }

        return null;
    }
}
