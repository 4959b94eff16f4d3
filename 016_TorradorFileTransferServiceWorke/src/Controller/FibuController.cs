/*
 * Exposes tenant-scoped HTTP endpoints that link complaints to an external financial-accounting
 * export named Milezo. Each action first pushes an "Instance" log property built from the class
 * name and DbTenant, then calls InitializeDatabaseConnection before touching Database. If that
 * call fails, the action returns false, null or an empty stream. UpdateDunningLock, IsActive and
 * RecalculateOutstandingAmount read the global tenant config and honour its UseMilezoForFibu flag.
 * UpdateDunningLock saves the flag and then writes two one-row CSV files, OutstandingAmountDetails
 * streams the newest import rows per hospital case ID, and RecalculateOutstandingAmount runs
 * FibuHelper before reading the result back.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response.FiBu;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Serilog.Context;
using SoftCircuits.CsvParser;

namespace Torrador.FileTransfer.Service.Worker.Controller;

[Area("API")]
[Route("api/[controller]")]
public class FibuController : BaseController
{
    /// <summary>
    /// All dependencies go straight to BaseController, which supplies Database, Configuration,
    /// Logger and DbTenant to the actions.
    /// </summary>
    public FibuController(IServiceProvider serviceProvider, IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager, ILogger<FibuController> logger) : base(serviceProvider, database, configuration, configManager, logger) { }

    [HttpPost("UpdateDunningLock")]
    public async Task UpdateDunningLock([FromQuery] int complaintId, [FromQuery] bool dunningLockActive)
    {
        // Everything logged inside this block carries the Instance property, for example
        // "FibuController_" followed by the tenant, so log lines can be told apart per tenant.
        using (LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant))
        {
            // Database work must not start before this succeeds, so the action simply ends.
            if (!InitializeDatabaseConnection())
            {
                return;
            }
            
            var config = Configuration.GetGlobalTenantConfig(DbTenant, Logger);
            // The export runs only when the tenant config exists and UseMilezoForFibu is true. A
            // null flag counts as off.
            if (config == null || config.UseMilezoForFibu != true)
            {
                return;
            }

            var updatingComplaint = await Database.tEvraraComplaint.FirstOrDefaultAsync(c => c.ComplaintID == complaintId).ConfigureAwait(false);
            updatingComplaint.DunningLockActive = dunningLockActive;
            // The change is saved before any export step, so the new flag stays stored even when
            // the CSV export below stops early.
            Database.tEvraraComplaint.Update(updatingComplaint);
            await Database.SaveChangesAsync().ConfigureAwait(false);

            var complaintState = updatingComplaint.Status.Name;
            // A null flag is written as "nein", the same as false.
            var dunningLockActiveTxt = updatingComplaint.DunningLockActive.GetValueOrDefault(false) ? "ja" : "nein";
            // All cleaned hospital case IDs of the complaint go into a single field, joined by
            // semicolons.
            var cleanCaseIDsHospital = string.Join(";", updatingComplaint.GetCleanCaseIDsHospital());
            var fibuInvoiceNumber = await FibuHelper.FindFibuInvoiceNumber(Database, complaintId).ConfigureAwait(false);

            // Without an invoice number, both files are skipped and an error is logged, although
            // the database update has already been committed.
            if (string.IsNullOrEmpty(fibuInvoiceNumber))
            {
                Logger.LogError("Cannot export CSV-files to milezo. Unable to find FibuInvoiceNumber for complaint {ComplaintId}", complaintId);
                return;
            }
            // A missing export path ends the export silently, with no log entry.
            if (string.IsNullOrEmpty(config.Milezo?.ExportPath))
            {
                return;
            }
            if (!Directory.Exists(config.Milezo.ExportPath))
            {
                Directory.CreateDirectory(config.Milezo.ExportPath);
            }
            
            // Each file name carries the complaint ID and the local time to the second, in the
            // form yyyyMMddHHmmss.
            var fileNameDunningLock = $"Mahnsperre_{updatingComplaint.ComplaintID}_{DateTime.Now:yyyyMMddHHmmss}.csv";
            var fileNameComplaintState = $"Beanstungsstatus_{updatingComplaint.ComplaintID}_{DateTime.Now:yyyyMMddHHmmss}.csv";

            // Write dunning lock export
            using (var writer = new CsvWriter(Path.Combine(config.Milezo.ExportPath, fileNameDunningLock), new CsvSettings() { ColumnDelimiter = ';' }))
            {
                // Writes a single data row with no header: case IDs, invoice number, and "ja" or
                // "nein".
                await writer.WriteRowAsync(new List<string> { cleanCaseIDsHospital, fibuInvoiceNumber, dunningLockActiveTxt });
            }

            // Write complaint state export
            using (var writer = new CsvWriter(Path.Combine(config.Milezo.ExportPath, fileNameComplaintState), new CsvSettings() { ColumnDelimiter = ';' }))
            {
                // Uses the same first two columns as the dunning-lock file, with the status name
                // as the third.
                await writer.WriteRowAsync(new List<string> { cleanCaseIDsHospital, fibuInvoiceNumber, complaintState });
            }
        }
    }

    [HttpPost("IsActive")]
    public async Task<bool> IsActive()
    {
        using (LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant))
        {
            if (!InitializeDatabaseConnection())
            {
                return false;
            }

            var config = Configuration.GetGlobalTenantConfig(DbTenant, Logger);
            
            // A missing config and an unset flag both end up as false.
            var result = config?.UseMilezoForFibu;
            return result.GetValueOrDefault();
        }
    }
    
    [HttpPost("IsDunningLockActive")]
    public async Task<bool> IsDunningLockActive([FromQuery] int complaintId)
    {
        using (LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant))
        {
            try
            {
                if (!InitializeDatabaseConnection())
                {
                    return false;
                }

                var row = await Database.tEvraraComplaint.FirstOrDefaultAsync(m => m.ComplaintID == complaintId).ConfigureAwait(false);
                // Returns false both for an unknown complaint and for a null flag.
                return row?.DunningLockActive ?? false;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Error while checking if dunning lock is active for complaint {ComplaintId}", complaintId);
                // Errors are logged and reported as false, so callers cannot tell a failure from
                // an inactive lock.
                return false;
            }
        }
    }

    [HttpPost("OutstandingAmountDetails")]
    public IAsyncEnumerable<OutstandingAmountDetail> OutstandingAmountDetails([FromBody] IList<string> caseIdHospitals)
    {
        // The work is split into a wrapper and a private iterator because C# does not allow yield
        // return inside a try block that has a catch clause. WrapWithTryCatch takes over error
        // handling for the stream and is given LogError.
        return OutstandingAmountDetailsInt(caseIdHospitals).WrapWithTryCatch(null, a => a != null, LogError);
    }
    
    async IAsyncEnumerable<OutstandingAmountDetail> OutstandingAmountDetailsInt(IEnumerable<string> caseIdHospitals)
    {
        // Being an async iterator, this body runs only when the caller starts enumerating, so the
        // log context and connection check happen lazily.
        using (LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant))
        {
            if (!InitializeDatabaseConnection())
            {
                yield break;
            }

            // IDs are handled in the order given. An empty list yields nothing, and a duplicate ID
            // is queried and yielded again.
            foreach (var caseIdHospital in caseIdHospitals)
            {
                // Read all imports with an key for "CaseIdHospital, CreationDate, InvoiceNumber" in descending order of "CreationDate". From that list,
                // we only want to return the items where the creationDate equals the youngest CreationDate.

                var milezoImports = await Database.tEvraraMilezoImport.Where(g => g.CaseIdHospital == caseIdHospital)
                                                                     .GroupBy(i => new { i.CaseIdHospital, i.CreationDate, i.InvoiceNumber, i.OutstandingAmount })
                                                                     .ToListAsync()
                                                                     .ConfigureAwait(false);

                // Because OutstandingAmount is part of the key, rows are only bucketed, not
                // merged. SelectMany flattens them back to every row, newest creation date first.
                var tempImports = milezoImports.OrderByDescending(i => i.Key.CreationDate).SelectMany(i => i).ToList();
                // With no imports for the ID this is null, and the filter below yields nothing.
                // Example: two rows share the newest date and one row is older, so only the two
                // newest rows are returned.
                var youngestCreationDate = tempImports.FirstOrDefault()?.CreationDate;
                foreach (var milezoImport in tempImports.Where(milezoImport => milezoImport.CreationDate == youngestCreationDate))
                {
                    {
                        yield return new OutstandingAmountDetail
                                     {
                                         CaseIdHospital = milezoImport.CaseIdHospital,
                                         ImportDate = milezoImport.CreationDate,
                                         InvoiceNumber = milezoImport.InvoiceNumber,
                                         OutstandingAmount = milezoImport.OutstandingAmount
                                     };
                    }
                }
            }
        }
    }
    

    /// <summary>
    /// Recalculates the outstanding amount for a given complaints case hospital ids.
    /// If the setting "UseMilezoForFibu" is not set, returns null.
    /// </summary>
    /// <param name="complaintId">The complaint ID for which to recalculate the outstanding amount.</param>
    /// <returns>A task representing the asynchronous operation. The task result is a nullable decimal representing the outstanding amount.</returns>
    [HttpPost("RecalculateOutstandingAmount")]
    public async Task<decimal?> RecalculateOutstandingAmount([FromQuery] int complaintId)
    {
        using (LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant))
        {
            try
            {
                if (!InitializeDatabaseConnection())
                {
                    return null;
                }

                var config = Configuration.GetGlobalTenantConfig(DbTenant, Logger);
                if (config?.UseMilezoForFibu != true)
                {
                    return null;
                }

                // Grouping by CaseIDHospital and keeping only the keys gives each distinct
                // hospital case ID once, limited to rows with SimVarID 1.
                var caseIdHospitalsRaw = await Database
                                               .tEvraraCase
                                               .Where(x => x.ComplaintID == complaintId && x.SimVarID == 1)
                                               .GroupBy(x => x.CaseIDHospital)
                                               .Select(c => c.Key)
                                               .ToListAsync()
                                               .ConfigureAwait(false);


                // Removes one trailing "P" or "G" and then trims the rest. For example, "12345 P"
                // becomes "12345", while "12345PG" becomes "12345P".
                var caseIdHospitals = caseIdHospitalsRaw.Select(s => s.EndsWith("P") || s.EndsWith("G") ? s.Remove(s.Length - 1).Trim() : s);

                // The helper's return value is not used; the result comes from re-reading the
                // complaint afterwards.
                await FibuHelper.CalculateOutstandingAmountForComplaint(Database, caseIdHospitals).ConfigureAwait(false);
                var tmpComplaint = await Database.tEvraraComplaint.FirstOrDefaultAsync(c => c.ComplaintID == complaintId).ConfigureAwait(false);

                // Returns null when the complaint does not exist, as well as when OpenItem is
                // unset.
                return tmpComplaint?.OpenItem;
            }
            catch (Exception e)
            {
                // Any exception gives null, the same value returned when the feature is turned
                // off.
                Logger.LogError(e, "Error while recalculating outstanding amount for complaint {ComplaintId}", complaintId);
                return null;
            }
        }
    }
}
