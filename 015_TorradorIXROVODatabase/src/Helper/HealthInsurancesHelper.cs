/*
 * Fills in the missing health insurance of complaints. It takes the insurance number (IK) from the
 * first case of the complaint's simulation variant that has one and looks that IK up in the
 * insurance table. It opens and disposes its own database context, built from the given
 * connection, and saves each complaint as soon as it is matched.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Helper
{
    public static class HealthInsurancesHelper
    {
        public static async Task UpdateMissingHealthInsurances(Connection connection)
        {
            IXROVOAppDbContext dbContext = new IXROVOAppDbContext();

            try
            {
                dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                // Complaints that miss only the address ID are selected too, but only
                // HealthInsuranceID is ever written, so such complaints are picked up again on
                // every run.
                var complaints = dbContext.tEvraraComplaint.Where(_ => _.HealthInsuranceID == null || _.HealthInsuranceAddressID == null).ToList();

                foreach (tEvraraComplaint complaint in complaints)
                {
                    // The archived variant takes precedence over the original one.
                    tEvraraSimulationVariant sv = complaint.SimulationVariantArchiveOriginal ?? complaint.SimulationVariantOriginal;

                    if (sv is not null)
                    {
                        string healthInsuranceIk = sv.Cases
                                                     .Where(c => !string.IsNullOrEmpty(c.IKHealthInsurance))
                                                     .Select(c => c.IKHealthInsurance)
                                                     .FirstOrDefault();
                        try
                        {
                            tEvraraHealthInsurance healthInsurance = await dbContext.tEvraraHealthInsurance.FirstOrDefaultAsync(_ => _.IK == healthInsuranceIk).ConfigureAwait(false);

                            if (healthInsurance != null)
                            {
                                complaint.HealthInsuranceID = healthInsurance.HealthInsuranceID;
                                dbContext.tEvraraComplaint.Update(complaint);
                                await dbContext.SaveChangesAsync().ConfigureAwait(false);
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                            // Rethrown, so one failing lookup or save stops the remaining
                            // complaints, while those handled before it stay saved.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                if (dbContext != null)
                {
                    await dbContext.DisposeAsync();
                }
            }
        }
    }
}
