using Microsoft.Extensions.Logging;
using Polly;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Extensions;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

/// <summary>
/// The entry points of the metadata stages, one per aggregate type, on the bodies of the other
/// pieces, and the members those pieces call.
/// </summary>
public partial class LePortalDataflowDbManager
{
    public Task<bool> HandleProcessResponse(AnforderungProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, (r, database, _) => SaveProcessDetailsAnforderungAsync(r, database));

    public Task<bool> HandleProcessResponse(EmitProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, async (r, database, ct) =>
            (await HandleProcessAggregate(r, _systemVersion, database, g => g.LeistungserbringerProcessData, AddOrUpdateProcessDetails,
                CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false)).Item1);

    public Task<bool> HandleProcessResponse(EpgProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, HandleProcessAggregate);

    public Task<bool> HandleProcessResponse(UblProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, GetProcessAndUpdateDbWithMapping);

    public Task<bool> HandleProcessResponse(VbtProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, async (r, database, ct) =>
            (await HandleProcessAggregate(r, _systemVersion, database, g => g.LeistungserbringerProcessData,
                (g, dbProcess, db, _) => DoLeistungserbringerProcessAggregation(r)(g, dbProcess, db),
                CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false)).Item1);

    public Task<bool> HandleProcessResponse(VdpProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, HandleVdpProcessAggregate);

    public Task<bool> HandleProcessResponse(StrpruefungProcessGetResponse response, CancellationTokenSource cancelTokenSource) =>
        HandleWithRetry(response, cancelTokenSource, SaveStrpruefungProcessAsync);

    /// <summary>
    /// Whether the document is stored: a description row of its case and a data row whose file
    /// exists.
    /// </summary>
    public Task<(bool result, string? filePath)> IsFileExistInDatabaseFor(LeFileDto leFile, CancellationTokenSource cancellationTokenSource) =>
        IsFileExistInDatabaseFor(GetDatabase(), leFile, cancellationTokenSource);

    /// <summary>
    /// Records a downloaded document: its description row and its data row with the file path.
    /// </summary>
    public async Task<bool> UpdateLeDocument(LeFileDto leFile, string targetFilePath, CancellationTokenSource cancellationTokenSource)
    {
        var database = GetDatabase();
        try
        {
            return await RequestWithPolly(async (_, _) => await UpdateLEDocDescribution(database, leFile).ConfigureAwait(false) &&
                                                         await UpdateLEDocData(database, leFile, targetFilePath).ConfigureAwait(false),
                cancellationTokenSource).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(_context?.BackgroundJob.Id, ex, "{LePortalDataflowDbManagerName}::{UpdateLeDocumentName}", nameof(LePortalDataflowDbManager), nameof(UpdateLeDocument));
            return false;
        }
    }

    /// <summary>
    /// Runs one aggregate handler on a new database context with the retries of RequestWithPolly.
    /// Cancellation gives false; other failures are logged and rethrown.
    /// </summary>
    private async Task<bool> HandleWithRetry<TResponse>(TResponse response, CancellationTokenSource cancelTokenSource,
        Func<TResponse, IXROVOAppDbContext, CancellationToken, Task<bool>> handle) where TResponse : class
    {
        var database = GetDatabase();

        try
        {
            return await RequestWithPolly((_, ct) => handle(response, database, ct), cancelTokenSource).ConfigureAwait(false);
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

    /// <summary>
    /// Creates or updates the process row of a response on its own database context and updates the
    /// complaints of its case. A process without a hospital case number is not stored.
    /// </summary>
    private async Task<(bool, tEvraraLEProcess?)> InitLeProcess(ProcessResponse processResponse, string systemVersion, CancellationTokenSource cts)
    {
        if (cts.IsCancellationRequested)
            return (false, null);

        if (string.IsNullOrEmpty(processResponse.KhFallNr) || processResponse.KhFallNr == "<empty>")
        {
            // cannot create process instance without casenumber (KH-Fall nr)
            _logger.LogWarning("KhFallNr is empty or null! Skipping creation of tEvraraLEProcess! ProcessId: {ProcessId}", processResponse.VorgangsId);
            return (false, null);
        }

        var database = GetDatabase();
        var (newDatabaseRecord, dbProcess) = await CheckForLeProcessExists(database, processResponse.VorgangsId, processResponse.KhFallNr,
            processResponse.Id, processResponse.VorgangsStatus, cts).ConfigureAwait(false);
        if (dbProcess is null)
            return (false, null);

        // The system version is stamped only on new records; an existing record keeps its own.
        var process = dbProcess.Map(processResponse, newDatabaseRecord ? systemVersion : dbProcess.LeSystemVersion);

        _logger.LogInformation(
            _context?.BackgroundJob.Id,
            newDatabaseRecord ? "Saving new process CaseId: {CaseId} - ProcessId: {ProcessId} - ProcessTyp:{ProcessTyp}" : "Updating process CaseId: {CaseId} - ProcessId: {ProcessId} - ProcessTyp:{ProcessTyp}",
            process.KhFallNr, process.VorgangsId, process.VorgangsTyp ?? "<empty process typ>");

        ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess, "database.tEvraraLEProcess");
        database.tEvraraLEProcess.AddOrUpdate(p => p.GetType().GetProperty(nameof(p.VorgangsId)), process);
        await database.SaveChangesAsync().ConfigureAwait(false);

        await UpdateComplaints(database, process, _logger!).ConfigureAwait(false);

        return (true, process);
    }

    /// <summary>
    /// The retry policy of the SaveProcessDetails entry points: Retry more attempts after any
    /// exception, the wait growing by WaitForRetry each time.
    /// </summary>
    private AsyncPolicy WithRetry() => Policy.Handle<Exception>().WaitAndRetryAsync(Retry, attempt => WaitForRetry * attempt);

    /// <summary>
    /// Stores the process row of the response, then hands it with the response to saveDetails.
    /// </summary>
    private async Task<bool> SaveProcessDetailsAnforderungAsync<TResponse>(TResponse response, IXROVOAppDbContext database,
        Func<tEvraraLEProcess, TResponse, IXROVOAppDbContext, Task> saveDetails)
    {
        var (isSaved, dbProcess) = await CreateOrUpdateLeProcess(GetProcessData(response), _systemVersion, database, new CancellationTokenSource())
            .ConfigureAwait(false);
        if (!isSaved)
        {
            return false;
        }

        await saveDetails(dbProcess!, response, database).ConfigureAwait(false);
        return true;
    }

    private Task<bool> SaveProcessDetailsEmitAsync(EmitProcessGetResponse response, IXROVOAppDbContext database,
        Func<tEvraraLEProcess, EmitProcessGetResponse, IXROVOAppDbContext, Task> saveDetails) =>
        SaveProcessDetailsAnforderungAsync(response, database, saveDetails);

    private static ProcessResponse? GetProcessData(object? response) => response switch
    {
        AnforderungProcessGetResponse r => r.LeistungserbringerProcessData,
        InformationProcessGetResponse r => r.LeistungserbringerProcessData,
        EmitProcessGetResponse r => r.LeistungserbringerProcessData,
        EpgProcessGetResponse r => r.LeistungserbringerProcessData,
        UblProcessGetResponse r => r.LeistungserbringerProcessData,
        VbtProcessGetResponse r => r.LeistungserbringerProcessData,
        VdpProcessGetResponse r => r.LeistungserbringerProcessData,
        StrpruefungProcessGetResponse r => r.LeistungserbringerProcessData,
        _ => null
    };

    /// <summary>
    /// The stored question updated from the response's question with the same id.
    /// </summary>
    private static IEnumerable<tEvraraLeQuestion> SelectQuestions(EmitProcessGetResponse r, tEvraraLeQuestion question) =>
        LeFrageDTO.Map(r.FragenData?.FragenListe?.Where(f => f.Id == question.ObjectId)).Select(dto => question.Map(dto));

    private Task DoVdpProcessAggregation(VdpProcessGetResponse r, tEvraraLEProcess? dbProcess, IXROVOAppDbContext database, CancellationTokenSource _) =>
        CreateOrUpdateProcessDetailsAsync(dbProcess!, r, database);
}

/// <summary>
/// ExecuteAndCaptureAsync of a Polly policy without a context of the caller's.
/// </summary>
internal static class AsyncPolicyExtensions
{
    public static Task<PolicyResult<TResult>> ExecuteAndCaptureAsync<TResult>(this AsyncPolicy policy,
        Func<Context, CancellationToken, Task<TResult>> action, CancellationToken cancellationToken = default) =>
        policy.ExecuteAndCaptureAsync(action, new Context(), cancellationToken);
}
