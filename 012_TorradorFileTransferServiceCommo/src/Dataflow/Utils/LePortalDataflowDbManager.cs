using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Hangfire.Server;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Database.Extensions;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;
using Polly;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils
{
    public partial class LePortalDataflowDbManager
    {
        private readonly ConcurrentDictionary<string, tEvraraLEProcess> _leProcesses = new();
        private readonly string? _connectionString;
        private readonly MdmScopedDatabaseFactory _mdmScopedDatabaseFactory;
        private readonly IXROVOAppDbContext? _database;
        private readonly bool _useInstanceDbContext;
        private readonly ILogger? _logger;
        private readonly PerformContext? _context;
        private readonly string _systemVersion;
        /// <summary>
        /// Default number of retries and the wait between them for RequestWithPolly when a call
        /// passes none.
        /// </summary>
        private int Retry { get; set; } = 3;
        private TimeSpan WaitForRetry { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Initializes a new instance of the <see cref="LePortalDataflowDbManager"/> class.
        /// </summary>
        /// <param name="mdmScopedDatabaseFactory"></param>
        /// <param name="systemVersion"></param>
        /// <param name="logger">The logger.</param>
        /// <param name="context">PerformContext used write logs in hangfire console.</param>
        public LePortalDataflowDbManager(MdmScopedDatabaseFactory mdmScopedDatabaseFactory, string systemVersion, ILogger? logger, PerformContext? context)
        {
            _useInstanceDbContext = false;
            _mdmScopedDatabaseFactory = mdmScopedDatabaseFactory;
            _logger = logger;
            _context = context;
            _systemVersion = systemVersion;
        }

        /// <summary>
        /// Gets the context of the database
        /// </summary>
        /// <returns>Returns a new database context created by the scoped database factory.</returns>
        private IXROVOAppDbContext GetDatabase()
        {
            // Each call creates a new context, so each public method works on its own context and
            // its own change tracker.
            return _mdmScopedDatabaseFactory.CreateDbContext();
        }

        /// <summary>
        /// Tests the configuration of Database connection.
        /// </summary>
        /// <returns>True of can connect otherwise false.</returns>
        public async Task<bool> TestConnection(CancellationTokenSource cancellationToken)
        {
            var database = GetDatabase();

            try
            {
                // Scenario: The connection string is wrong and timeout error occurs. The task will try to reconnect if connection is lost.
                // https://learn.microsoft.com/en-us/aspnet/core/data/ef-rp/item-lists?view=aspnetcore-6.0&tabs=visual-studio#create-the-model-and-a-edmdbset
                var connectionOk = await RequestWithPolly(async (_, ct) =>
                {
                    try
                    {
                        // The query only proves the connection works; its result is discarded and
                        // an empty table still counts as success.
                        ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess, nameof(database.tEvraraLEProcess));
                        await database.tEvraraLEProcess!.FirstOrDefaultAsync(ct).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the retried delegate become false rather than exceptions,
                        // so the policy sees a normal result.
                        _logger.LogError(_context?.BackgroundJob.Id, ex, nameof(LePortalDataflowDbManager)! + "::" + nameof(TestConnection));
                        return false;
                    }

                    return true;
                }, cancellationToken, nameof(TestConnection)).ConfigureAwait(false);

                return connectionOk;
            }
            catch (Exception ex)
            {
                _logger.LogError(_context?.BackgroundJob.Id, ex, nameof(LePortalDataflowDbManager)! + "::" + nameof(TestConnection));
                return false;
            }
        }

        /// <summary>
        /// Gets the Document folder from the settings in the database.
        /// </summary>
        /// <param name="cancelToken"></param>
        /// <returns>Task t</returns>
        public async Task<string> GetDocumentFolder(CancellationTokenSource cancelToken)
        {
            var database = GetDatabase();

            try
            {
                ArgumentNullException.ThrowIfNull(database.Database, nameof(database.Database));
                // The connection is opened with retries only when the first check fails; the
                // settings read below runs in either case.
                if (!await database.Database!.CanConnectAsync(cancelToken.Token).ConfigureAwait(false))
                {
                    await RequestWithPolly(async (_, ct) =>
                    {
                        await database.Database!.OpenConnectionAsync(ct).ConfigureAwait(false);

                        return true;
                    }, cancelToken, nameof(GetDocumentFolder), 3, TimeSpan.FromSeconds(5)).ConfigureAwait(false);
                }

                var evraraOptionDocumentPath = await database.GetDocumentSettingsElveriaTransferDirectoryOption(cancelToken.Token).ConfigureAwait(false);
                // A missing or empty transfer directory setting gives an empty string, which
                // callers receive instead of an exception.
                if (evraraOptionDocumentPath == null || string.IsNullOrEmpty(evraraOptionDocumentPath.Value))
                {
                    return string.Empty;
                }

                // The documents sit in a "Documents" subfolder of the configured directory, e.g. a
                // setting of "D:\\Transfer" gives "D:\\Transfer\\Documents".
                return Path.Combine(evraraOptionDocumentPath.Value ?? string.Empty, "Documents");
            }
            catch (Exception ex)
            {
                _logger.LogError(_context?.BackgroundJob.Id, ex, nameof(LePortalDataflowDbManager)! + "::" + nameof(GetDocumentFolder));
                // Any failure, including a failed connection, is logged and returned as an empty
                // path, the same as a missing setting.
                return string.Empty;
            }
        }

        /// <summary>
        /// Updates the complaints according to the new process status.
        /// </summary>
        /// <param name="processId"></param>
        /// <param name="logger"></param>
        /// <returns>Task t</returns>
        public async Task<bool> UpdateComplaints(string processId, ILogger logger)
        {
            var database = GetDatabase();

            try
            {
                ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentDescription, nameof(database.tEvraraLEDocumentDescription));
                ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentData, nameof(database.tEvraraLEDocumentData));
                ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess, nameof(database.tEvraraLEProcess));
                ArgumentNullException.ThrowIfNull(database.tEvraraComplaint, nameof(database.tEvraraComplaint));
                return await RequestWithPolly(async (_, _) =>
                {
                    // Only the process with this id and the request type "LEP_ANFORDERUNG" is
                    // considered; a missing process returns false without touching complaints.
                    var lePortalProcess = await database.tEvraraLEProcess!.FirstOrDefaultAsync(p => p.VorgangsId == processId && p.VorgangsTyp == "LEP_ANFORDERUNG").ConfigureAwait(false);
                    if (lePortalProcess == null)
                    {
                        return false;
                    }

                    await UpdateComplaints(database, lePortalProcess, logger).ConfigureAwait(false);

                    // No cancellation source is passed, so the retries for this call cannot be
                    // cancelled from outside.
                    return true;
                }, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError(_context?.BackgroundJob.Id, ex, nameof(LePortalDataflowDbManager)! + "::" + nameof(UpdateComplaints));
                return false;
            }
        }

#if LE_DATAFLOW_REPEAT // left out: written against an older layout (SaveId, EvraraHashValue, FileName, DescriptionID, FilePath) that exists nowhere; IsFileExistInDatabaseFor (LePortalDataflowDbManager.RequestWithPolly.cs) does this check
        /// <summary>
        /// Checks if an LE Document is already downloaded.
        /// </summary>
        /// <param name="leFile"></param>
        /// <returns>A tuple (bool, filepath)</returns>
        public async Task<(bool result, string? filepath)> AreLeDocumentAlreadyDownloaded(LeFileDto leFile)
        {
            var database = GetDatabase();

            try
            {
                ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentDescription, nameof(database.tEvraraLEDocumentDescription));
                ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentData, nameof(database.tEvraraLEDocumentData));
                return await RequestWithPolly(async (_, ct) =>
                {
                    // A document counts as downloaded only when save id, hash and file name all
                    // match and a data row with a file path exists for that description.
                    var fileDescription = await database.tEvraraLEDocumentDescription!.FirstOrDefaultAsync(f => f.SaveId == leFile.SaveId && f.EvraraHashValue == leFile.EvraraHashValue && f.FileName == leFile.FileName, ct).ConfigureAwait(false);
                    if (fileDescription == null)
                    {
                        return (false, (string?)null);
                    }

                    var fileData = await database.tEvraraLEDocumentData!.FirstOrDefaultAsync(f => f.DescriptionID == fileDescription.DescriptionID, ct).ConfigureAwait(false);
                    if (fileData == null)
                    {
                        return (false, (string?)null);
                    }

                    return (true, fileData.FilePath);
                }, null).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                return (false, null);
            }
            catch (OperationCanceledException)
            {
                return (false, null);
            }
            catch (Exception ex)
            {
                _logger.LogError(_context?.BackgroundJob.Id, ex, nameof(LePortalDataflowDbManager)! + "::" + nameof(AreLeDocumentAlreadyDownloaded));
                return (false, null);
            }
        }
#endif


#if LE_DATAFLOW_REPEAT // left out: written against an older layout (ProcessResponse.Anforderung, PID/IID, tEvraraAnforderung, tEvraraAnaesDroht) that exists nowhere; the Anforderung handling stands in LePortalDataflowDbManager.ProcessDetails.cs (SaveProcessDetailsAnforderungAsync)
        /// <summary>
        /// Updates the database tables according to new process status for a given process of type "Anforderung".
        /// </summary>
        /// <param name="response"></param>
        /// <param name="cancelTokenSource"></param>
        /// <returns>Task.</returns>
        public async Task<bool> HandleProcessResponse(AnforderungProcessGetResponse response, CancellationTokenSource cancelTokenSource)
        {
            var database = GetDatabase();

            try
            {
                return await RequestWithPolly(async (_, _) =>
                {
                    // The Anforderung row is created or updated before the anaesthesia detail
                    // rows, and both are tracked on the same context so the single save in
                    // HandleProcessAggregate commits them together.
                    var (isAddedSuccessfully, dbProcess) = await HandleProcessAggregate(response, _systemVersion, database, g => g.LeistungserbringerProcessData, async (r, dbProcess, d, _) =>
                    {
                        await CreateProcessAnforderung(r.LeistungserbringerProcessData!.Anforderung, dbProcess, g => d.tEvraraAnforderung!.FirstOrDefaultAsync(m => m.RequestID == g.RequestID), d.tEvraraAnforderung!.AddAsync, d.tEvraraAnforderung!.Update).ConfigureAwait(false);
                        await CreateOrUpdateProcessDetails(
                            d.tEvraraAnaesDroht!,
                            m => m.ListID == dbProcess.PID && m.InstID == dbProcess.IID && m.KhFallNr == dbProcess.KhFallNr && m.VorgangsId == dbProcess.VorgangsId && m.SocketVersion == ApplicationConstants.DataflowVersion,
                            () => @r.LeistungserbringerProcessData?.Anforderung?.Item?.AnaesthesiaDemanded?.Select(a => a?.ToAnaesDroht(dbProcess)) ?? new List<tEvraraAnaesDroht>(),
                            g => @r.LeistungserbringerProcessData?.Anforderung?.Item?.AnaesthesiaDemanded?.Select(a => a?.ToAnaesDroht(dbProcess, GetId<tEvraraAnaesDroht>(nameof(tEvraraAnaesDroht.AnaesDrohtID), d.tEvraraAnaesDroht)))!).ConfigureAwait(false);
                    }, cancelTokenSource).ConfigureAwait(false);

                    return isAddedSuccessfully;
                }, cancelTokenSource).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                return false;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            catch (Exception ex)
            {
                // Unlike the other public methods, failures other than cancellation are logged and
                // then rethrown to the caller.
                _logger.LogError(_context?.BackgroundJob.Id, ex, "{LePortalDataflowDbManagerName}::{HandleProcessResponseName}<{Type}>", nameof(LePortalDataflowDbManager), nameof(HandleProcessResponse), response.GetType());
                throw;
            }
        }
#endif

        /// <summary>
        /// Updates the database tables according to new process status for a given process of type "Information".
        /// </summary>
        /// <param name="response"></param>
        /// <param name="cancelTokenSource"></param>
        /// <returns>Task.</returns>
        public async Task<bool> HandleProcessResponse(InformationProcessGetResponse response, CancellationTokenSource cancelTokenSource)
        {
            var database = GetDatabase();

            try
            {
                return await RequestWithPolly(async (_, _) =>
                {
                    // Information responses have no details of their own, so the detail handler
                    // does nothing and only the process row is written.
                    return (await HandleProcessAggregate(response, _systemVersion, database, g => g.LeistungserbringerProcessData, (_, _, _, _) => Task.CompletedTask, cancelTokenSource).ConfigureAwait(false)).Item1;
                }, cancelTokenSource).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                return false;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            catch (Exception ex)
            {
                _logger.LogError(_context?.BackgroundJob.Id, ex, "{LePortalDataflowDbManagerName}::{HandleProcessResponseName}<{Type}>", nameof(LePortalDataflowDbManager), nameof(HandleProcessResponse), response.GetType());
                throw;
            }
        }

        private async Task<(bool, tEvraraLEProcess?)> HandleProcessAggregate<TResponse>(TResponse response, string systemVersion, IXROVOAppDbContext database, Func<TResponse, ProcessResponse?> getProcessResponse, Func<TResponse, tEvraraLEProcess, IXROVOAppDbContext, CancellationTokenSource, Task> handleProcessDetails, CancellationTokenSource cancelTokenSource)
            where TResponse : class
        {
            ArgumentNullException.ThrowIfNull(response, nameof(response));
            // The process row is written first; details are only handled when that step reports
            // success, so detail rows are never written without a process.
            var (isAddedToDb, dbProcess) = await CreateOrUpdateLeProcess(getProcessResponse(response), systemVersion, database, cancelTokenSource).ConfigureAwait(false);
            if (!isAddedToDb)
            {
                return (false, null);
            }

            await handleProcessDetails(response, dbProcess, database, cancelTokenSource).ConfigureAwait(false);

            // One save commits the process and all of its details together, after the detail
            // handler has finished tracking its changes.
            await database.SaveChangesAsync().ConfigureAwait(false);

            return (true, dbProcess);
        }

        /// <summary>
        /// Add/update process data to the database.
        /// </summary>
        /// <param name="processResponse"></param>
        /// <param name="systemVersion"></param>
        /// <param name="database"></param>
        /// <param name="cancelTokenSource"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private async Task<(bool, tEvraraLEProcess?)> CreateOrUpdateLeProcess(ProcessResponse? processResponse, string systemVersion, IXROVOAppDbContext database, CancellationTokenSource cancelTokenSource)
        {
            ArgumentNullException.ThrowIfNull(processResponse, nameof(processResponse));
            // A logger is required here because the catch below writes to it.
            ArgumentNullException.ThrowIfNull(_logger, nameof(_logger));

            // A cancelled run returns before any database work, reported the same as a failed
            // write.
            if (cancelTokenSource.IsCancellationRequested)
            {
                return (false, null);
            }

            try
            {
                // Scenario: No BaseInfo is created, but Anforderung, LTAB,... is created, next process response will updating BaseInfo.
                // Success: Update or create base info data.
                return await database.ExecuteWithRetryAsync(async c => await InitLeProcess(processResponse, systemVersion, c).ConfigureAwait(false), cancelTokenSource).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                return (false, null);
            }
            catch (Exception ex)
            {
                _logger.LogCritical(ex, "An error occurred during adding to tEvraraLEProcess!");

                // only for running UnitTests ...
                if (UnitTestDetector.IsRunningFromNUnit)
                {
                    throw;
                }

                return (false, null);
            }
        }

        /// <summary>
        /// If process already exists in db get it or create a new one with proper data.
        /// </summary>
        private async Task<(bool, tEvraraLEProcess?)> CheckForLeProcessExists(IXROVOAppDbContext database, string processId, string khFallNr, string responseId, string vorgangsStatus, CancellationTokenSource cancelTokenSource)
        {
            try
            {
                ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess, nameof(database.tEvraraLEProcess));

                var dbLeProcess = await RequestWithPolly(
                        (_, _) =>
                        {
                            ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess, nameof(database.tEvraraLEProcess));
                            // The lookup is untracked, so an existing process returned here is not
                            // watched by this context until it is attached or updated.
                            return database.tEvraraLEProcess.AsNoTracking().FirstOrDefaultAsync(p => p.VorgangsId == processId);
                        }, cancelTokenSource, nameof(CheckForLeProcessExists), null, null, true)
                    .ConfigureAwait(false);

                var isAdded = false;
                // A process is new only when no row has this VorgangsId; the returned flag tells
                // the caller whether to add or update.
                if (dbLeProcess == null)
                {
                    isAdded = true;
                    dbLeProcess = new tEvraraLEProcess()
                    {
                        KhFallNr = khFallNr ?? "<empty>", ObjectId = responseId, VorgangsId = processId, VorgangsStatus = vorgangsStatus,
                    };
                }

                return (isAdded, dbLeProcess);
            }
            catch (TaskCanceledException)
            {
                // Cancellation and errors both return (false, null), which callers cannot tell
                // apart from a failed lookup.
                _logger.LogWarning("Task was canceled during CheckForLeProcessExists()!");
                return (false, null);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CheckForLeProcessExists() failed!");
                return (false, null);
            }
        }

        /// <summary>
        /// Updates the complaint values for all complaints of the LE-Process.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="process"></param>
        /// <param name="logger"></param>
        private static async Task UpdateComplaints(IXROVOAppDbContext database, tEvraraLEProcess process, ILogger logger)
        {
            ArgumentNullException.ThrowIfNull(database.tEvraraComplaint, nameof(database.tEvraraComplaint));

            // First get all complaint Ids and then iterate trough them because database operations in the loop.
            foreach (var complaintId in process.GetComplaintsByCaseIdHospital(database))
            {
                var complaintDb = await database.tEvraraComplaint.FirstOrDefaultAsync(m => m.ComplaintID == complaintId).ConfigureAwait(false);
                if (complaintDb != null)
                {
                    // In this case it's only relevant for first connection when process was not stored in database
                    // and complaint was already in Status finished.
                    if (complaintDb.FinishedOn.HasValue)
                    {
                        continue;
                    }

                    await LePortalHelper.UpdateComplaintValues(process, complaintDb, database, logger).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Adds new detail rows if none match the predicate, otherwise updates the matching rows.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <param name="predicate"></param>
        /// <param name="onAddNewFilter"></param>
        /// <param name="onUpdateFilter"></param>
        private async Task CreateOrUpdateProcessDetails<T>(DbSet<T> table, Expression<Func<T, bool>> predicate, Func<IEnumerable<T>> onAddNewFilter, Func<T, IEnumerable<T>> onUpdateFilter)
            where T : class, new()
        {
            try
            {
                // The predicate is passed as an expression so the existence check and the row
                // query run as SQL on the table, not as an in-memory filter.
                var requestDbs = table.Where(predicate);
                // Adding and updating are exclusive: new rows are added only when no stored row
                // matches the predicate, so a response that carries more items than are stored
                // never adds the extra ones here.
                if (!await requestDbs.AnyAsync().ConfigureAwait(false))
                {
                    foreach (var newEntry in onAddNewFilter())
                    {
                        // Null entries from the mapping are skipped, so a null item in the
                        // response list never becomes a row.
                        if (newEntry != null)
                        {
                            await table.AddAsync(newEntry).ConfigureAwait(false);
                        }
                    }

                    // Added rows are only tracked by the context and reach the database when the
                    // caller saves.
                    return;
                }

                // Every stored row that matches is handed to onUpdateFilter, and each non-null
                // entry it yields is marked for update, so one stored row can produce several
                // updates.
                foreach (var requestDb in requestDbs)
                {
                    foreach (var updatedEntry in onUpdateFilter(requestDb))
                    {
                        if (updatedEntry != null)
                        {
                            table.Update(updatedEntry);
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // Cancellation and failures are logged and swallowed, so the caller goes on to
                // save whatever was tracked before the error.
                _logger.LogWarning("Task was canceled during CreateOrUpdateProcessDetails()!");
            }
            catch (Exception ex)
            {
                _logger.LogError(_context?.BackgroundJob.Id, ex, "An error occurred during CreateOrUpdateProcessDetails()");
            }
        }
    }
}
