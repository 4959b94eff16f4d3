/*
 * Computes a case's effective DRG cost weight from its length of stay, dates and coding fields,
 * returning 0 when it cannot. A missing length of stay is derived from the admission and
 * separation dates. The admission date selects a grouper version, whose reimbursement module gets
 * a context filled from the arguments. The weight is read back from that context after the
 * calculation. Any exception is logged and also yields 0.
 */
using System;
using Torrador.IXROVO.Common.Utils;
using Torrador.IXROVO.Interfaces;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    public class CaseCostWeightCalculation : ICaseCostWeightCalculation
    {
        /// <summary>
        /// Created on first read of Instance and shared from then on.
        /// </summary>
        private static CaseCostWeightCalculation _instance;

        private CaseCostWeightCalculation()
        {
        }

        public static CaseCostWeightCalculation Instance 
        {
            get => _instance ?? (_instance = new CaseCostWeightCalculation());
        }

        public decimal Calculate(
            int? los,
            DateTime? admDate,
            DateTime? sepDate,
            int? leaveDays,
            string drg,
            string entry,
            string deptType,
            string caseIdHospital,
            string sepMode,
            string admMode)
        {
            try
            {
                // A given length of stay is used as is; otherwise it comes from calendar days,
                // e.g. admitted on the 1st and separated on the 5th gives 4, and a same-day stay
                // gives 0, raised to 1.
                if (los == null)
                {
                    if (admDate != null && sepDate != null)
                    {
                        los = (int)sepDate.Value.Date.Subtract(admDate.Value.Date).TotalDays;
                        if (los < 1)
                        {
                            los = 1;
                        }

                        // Leave days come off after the minimum of 1 is applied, so a one-day stay
                        // with one leave day ends at 0.
                        if (leaveDays is > 0)
                        {
                            los -= leaveDays;
                        }
                    }
                    else
                    {
                        // Without a length of stay or both dates nothing can be derived.
                        return 0;
                    }
                }

                // With no admission date no version can be chosen, so control falls through to the
                // final return of 0.
                if (admDate != null)
                {
                    var version = GDRGVersionManager.GetVersionByAdmissionDate((DateTime)admDate);
                    var rm = ReimbursementModul.CreateReimbursementModulVersion(version, null);
                    var context = (ReimbursementContext)rm.CreateContext();
                    // A null drg or deptType throws here or below, which the catch turns into a
                    // logged 0.
                    context.Drg = drg.Trim();
                    if (!string.IsNullOrEmpty(deptType.Trim()))
                    {
                        // Letter codes map as A to 1, C to 3 and D to 4; any other value keeps the
                        // context's current AbtTyp.
                        context.AbtTyp = deptType.Trim() switch
                        {
                            "A" => 1,
                            "C" => 3,
                            "D" => 4,
                            _ => context.AbtTyp
                        };

                        // A numeric code such as "4" is taken as the department type directly.
                        if (IsNumeric(deptType))
                        {
                            context.AbtTyp = Convert.ToInt32(deptType);
                        }
                        else if (deptType.Trim() is not ("A" or "C" or "D"))
                        {
                            MDMSeriLog.Instance.Error("Unbekannter Abteilungstyp [" + deptType + "] in Fall:" + caseIdHospital);
                        }
                    }
                    else
                    {
                        // A blank department type counts as type 1.
                        context.AbtTyp = 1;
                    }

                    context.AufnahmeGrund = admMode;
                    context.AufnAnlass = entry;
                    context.Vwd = (int)los;
                    context.Entlassungsgrund = sepMode;
                    rm.CalculateReimbursement(context, false);
                    // CalculateReimbursement fills the context, and the effective weight is read
                    // from it afterwards.
                    return context.EffGewicht;
                }
            }
            catch (Exception exc)
            {
                MDMSeriLog.Instance.Error(exc, "Fehler in der Kostengewichtskalkulation!");
            }

            return 0;
        }

        /// <summary>
        /// float.TryParse uses the current culture, so the accepted decimal and group separators
        /// depend on it.
        /// </summary>
        private bool IsNumeric(string s)
        {
            return float.TryParse(s, out _);
        }
    }
}
