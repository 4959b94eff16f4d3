/*
 * Works out accounting values for complaints from the database context. One method looks up a
 * complaint's hospital invoice ID. The other recomputes each complaint's OpenItem from the newest
 * import rows of its cases. It saves once per complaint, so complaints already handled stay saved
 * if a later one fails.
 */
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Helper
{
    public static class FibuHelper
    {
        /// <summary>
        /// Finds a FibuInvoiceNumber linked to the given complaint.
        /// </summary>
        public static async Task<string> FindFibuInvoiceNumber(IXROVOAppDbContext dbContext, int complaintId)
        {
            var complaint = await dbContext.tEvraraComplaint
                .FirstOrDefaultAsync(m => m.ComplaintID == complaintId)
                .ConfigureAwait(false);

            // A missing complaint and a null variant collection both give an empty string.
            if (complaint?.SimulationVariants == null)
            {
                return string.Empty;
            }

            // Takes the first variant of type 0 whose first case has a non-null invoice
            // collection; only that first case's invoices are searched.
            var variant = complaint.SimulationVariants
                .FirstOrDefault(
                    t => t.SimulationTypeID == 0
                         && t.Cases.AnyOrNotNull() && t.Cases!.FirstOrDefault()?.tEvraraInvoices != null);

            // This can happen while we are between calculation runs.
            return variant?.Cases!.FirstOrDefault()?.tEvraraInvoices!.FirstOrDefault(
                i => (i.InvoiceType.Equals("02") || i.InvoiceType.Equals("52"))
                && !i.InvoiceIDHospital.StartsWith("st", StringComparison.OrdinalIgnoreCase))?.InvoiceIDHospital;
        }

        public static async Task CalculateOutstandingAmountForComplaint(IXROVOAppDbContext dbContext, IEnumerable<string> caseIdHospitals)
        {
            // The filter runs in memory after AsEnumerable, so every case with SimVarID 1 is
            // loaded. A trailing P or G is stripped before the ID is matched against
            // caseIdHospitals.
            var caseGrouping = dbContext.tEvraraCase
                .Where(x => x.SimVarID == 1) // Real caseIDs
                .AsEnumerable()
                .Where(x => caseIdHospitals.Contains(x.CaseIDHospital.EndsWith("P") || x.CaseIDHospital.EndsWith("G")
                    ? x.CaseIDHospital.Remove(x.CaseIDHospital.Length - 1).Trim()
                    : x.CaseIDHospital))
                .GroupBy(x => x.ComplaintID);

            foreach (var cseGroup in caseGrouping)
            {
                // Pick only the most recent invoices
                decimal sum = 0;
                foreach (var cse in cseGroup)
                {
                    var cleanCaseIDsHospital = cse.CaseIDHospital.Trim();
                    // Trims before and after stripping, so "12345P " becomes "12345", the form
                    // stored in the import table.
                    if (cleanCaseIDsHospital.EndsWith("P") || cleanCaseIDsHospital.EndsWith("G"))
                    {
                        cleanCaseIDsHospital = cleanCaseIDsHospital.Remove(cleanCaseIDsHospital.Length - 1).Trim();
                    }

                    // Grouping on case, date, invoice number and amount collapses identical rows
                    // into one group, and one row of each group is kept, so duplicate import
                    // rows count only once in the sum.
                    var invoices = (await dbContext.tEvraraMilezoImport
                        .Where(i => i.CaseIdHospital == cleanCaseIDsHospital)
                        .GroupBy(i => new
                        { i.CaseIdHospital, i.CreationDate, i.InvoiceNumber, i.OutstandingAmount })
                        .ToListAsync().ConfigureAwait(false))
                        .OrderByDescending(i => i.Key.CreationDate)
                        .Select(i => i.First()).ToList();

                    // With no import rows this is null, nothing matches it, and the case adds 0.
                    var youngestCreationDate = invoices.FirstOrDefault()?.CreationDate;

                    // Only rows from the newest creation date count. For example, newest rows of
                    // 10 and 5 plus an older 20 add 15.
                    sum += invoices.Where(milezoImport => milezoImport.CreationDate == youngestCreationDate)
                        .Sum(milezoImport => milezoImport.OutstandingAmount);
                }

                var complaint = await dbContext.tEvraraComplaint
                    .FirstOrDefaultAsync(m => m.ComplaintID == cseGroup.Key)
                    .ConfigureAwait(false);

                // Complaints with no row are skipped and nothing is saved for them.
                if (complaint is null)
                {
                    // Very unlikely, but lets not blow up.
                    continue;
                }

                // Replaces OpenItem with the total over all matched cases of this complaint.
                complaint.OpenItem = sum;
                dbContext.tEvraraComplaint.Update(complaint);
                await dbContext.SaveChangesAsync().ConfigureAwait(false);
            }
        }
    }
}
