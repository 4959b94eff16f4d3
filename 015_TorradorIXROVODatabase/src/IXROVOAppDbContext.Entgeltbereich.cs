using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.CustomQueryResults;

namespace Torrador.IXROVO.Database
{
    public partial class IXROVOAppDbContext : DbContext
    {
        /// <summary>
        /// Sets the fee area (Entgeltbereich) of a warehouse case as the §301 loader
        /// (GetOriginal301CaseData) derives it: "PEPP" for a case with a PEPP code, "PSY" for a
        /// DRG-area case admitted to a psychiatric department (29, 30, 31); any other area stays.
        /// </summary>
        private static void HandleEntgeltbereiche(OriginalP21CaseResult result)
        {
            if (!string.IsNullOrEmpty(result.PEPP))
            {
                result.Entgeltbereich = "PEPP";
            }
            else if (result.Entgeltbereich == "DRG" && result.AdmDept != null &&
                     (result.AdmDept.StartsWith("29") || result.AdmDept.StartsWith("30") || result.AdmDept.StartsWith("31")))
            {
                result.Entgeltbereich = "PSY";
            }
        }
    }
}
