using System;

namespace Torrador.IXROVO.Interfaces
{
    /// <summary>
    /// Effective cost weight of one case; implemented by CaseCostWeightCalculation.
    /// </summary>
    public interface ICaseCostWeightCalculation
    {
        decimal Calculate(
            int? los,
            DateTime? admDate,
            DateTime? sepDate,
            int? leaveDays,
            string drg,
            string entry,
            string deptType,
            string caseIdHospital,
            string sepMode,
            string admMode);
    }
}
