using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Polly;
using Context = Polly.Context;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

public partial class LePortalDataflowDbManager
{
    /// <summary>
    /// Retries on any exception or on a null result, then rethrows or returns the last outcome once
    /// the attempts run out.
    /// </summary>
    private Task<TResponse> RequestWithPolly<TResponse>(
        Func<Context, CancellationToken, Task<TResponse>> func,
        CancellationTokenSource? cancellationTokenSource = null,
        [CallerMemberName]string methodName="",
        int? retry = null,
        TimeSpan? waitTime = null,
        bool nullableResult = false)
    {

        // The source travels in the Polly context so retry code can reach it, while its token is
        // what cancels the delays and attempts.
        Context retryContext = new Context("RetryContext");
        retryContext.Add("CancellationTokenSource", cancellationTokenSource);
        return Policy.Handle<Exception>().OrResult<TResponse>(x =>
        {
            // A null result counts as a failure and is retried unless nullableResult is set, so
            // callers whose query may legitimately return null must pass true.
            var isError = x == null;
            if (nullableResult)
                isError = false;
            if(isError)
            {
                _logger.LogError((string?)null, $"Retrying {methodName} because of {x}");
            }
            return isError;
        })
            .WaitAndRetryAsync(retry ?? Retry, _ =>
            {
                // Delay grows linearly with the attempt number, which Polly passes starting at 1:
                // with the 5 s base of WaitForRetry, the waits are 10 s, 15 s, 20 s.
                var wTime = (waitTime ?? WaitForRetry) * (1 + _);
                return wTime;
            }
            , (_, __, ___) =>
            {
                // The log text says "ms" but prints TotalSeconds, so the number shown is seconds.
                _logger.LogWarning(_context?.BackgroundJob?.Id,null, $"{methodName} retry No. {___.Count} in {__.TotalSeconds} ms because of {_.Exception?.Message ?? _.Result?.ToString()}");
            })
            .ExecuteAsync(func, retryContext, cancellationTokenSource?.Token ?? CancellationToken.None);
    }

    public async Task<bool> IsValidHospitalIk(string processResponseLeIkNummer,
        CancellationTokenSource cancelTokenSource)
    {
        IXROVOAppDbContext database = GetDatabase();
        try
        {

            // A missing hospital gives false, not null, so the lookup is not retried for it.
            return await RequestWithPolly(async (_, ct) =>
            {
                ArgumentNullException.ThrowIfNull(database.tEvraraHospital,"database.tEvraraHospital");
                var hospital =
                    await database.tEvraraHospital
                        .FirstOrDefaultAsync(h => h.IK == processResponseLeIkNummer, ct).ConfigureAwait(false);
                return hospital != null;
            }, cancelTokenSource).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            // Logged here and rethrown so the job still fails after all retries are spent.
            _logger.LogError(_context?.BackgroundJob.Id,e, $"{nameof(LePortalDataflowDbManager)}::{nameof(IsValidHospitalIk)}");
            throw;
        }
    }

    private static SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

    public async Task<(bool result, string? filePath)> IsFileExistInDatabaseFor(IXROVOAppDbContext database, LeFileDto leFile, CancellationTokenSource cancellationTokenSource)
    {
        // A value tuple is never null, so a miss is returned as (false, null) and is not retried.
        return await RequestWithPolly<(bool result, string? filePath)>(async (_, ct) =>
            {
                var tEvraraLeDocumentDescription = await database.tEvraraLEDocumentDescription
                    .FirstOrDefaultAsync(d => d.VorgangsId == leFile.VorgangsId && d.documentId == leFile.Id)
                    .ConfigureAwait(false);
                if(tEvraraLeDocumentDescription == null)
                    return (false, null);

                // The path is returned even when the file is missing on disk, so callers can tell
                // a stored record with a lost file from no record.
                var data = await database.tEvraraLEDocumentData
                    .FirstOrDefaultAsync(d => d.DocumentId == leFile.Id)
                    .ConfigureAwait(false);
                // True only when a non-empty stored path exists and the file is present.
                return (
                    data?.DocumentPath != null && !string.IsNullOrEmpty(data.DocumentPath) &&
                    FileHelper.IsFileExists(data.DocumentPath), 
                    data?.DocumentPath);
            }, cancellationTokenSource).ConfigureAwait(false);
    }

    private async Task<bool> HandlesLeProcessAggregate(
        AnforderungProcessGetResponse response,
        IXROVOAppDbContext database,
        Func<AnforderungProcessGetResponse, tEvraraLEProcess, IXROVOAppDbContext, CancellationTokenSource, Task> onCreated,
        CancellationTokenSource cancellationTokenSource)
    {
        return await RequestWithPolly(async (ctx, ct) =>
        {
            var valueTuple = await this.HandleProcessAggregate(response,
                _systemVersion,
                database,
                g => g.LeistungserbringerProcessData,
                (r, dbProcess, db, c) =>
            {
                return onCreated(r, dbProcess, db, cancellationTokenSource);
            }, CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false);
            return valueTuple.Item1;
        }, cancellationTokenSource).ConfigureAwait(false);
    }

#if LE_DATAFLOW_REPEAT // left out: LePortalDataflowDbManager.cs holds the fuller HandleProcessAggregate (process row, details, one save)
    private async Task<(bool, tEvraraLEProcess)> HandleProcessAggregate<TResponse>(
        TResponse response,
        string systemVersion,
        IXROVOAppDbContext database,
        Func<TResponse, ProcessResponse> getProcessResponse,
        Func<TResponse, tEvraraLEProcess, IXROVOAppDbContext, CancellationTokenSource, Task> onCreated,
        CancellationTokenSource cancellationTokenSource)
    {
        return await database
            .tEvraraLEProcess
            .HandlesDbProcessResponse(response, systemVersion,
                () => database.tEvraraLEProcess.Concat(database.tEvraraLEProcess.Local), getProcessResponse, (r,
                    dbProcess, db) =>
                {
                    return onCreated(r, dbProcess, db, cancellationTokenSource);
                }, CancellationTokenSource.CreateLinkedTokenSource(cancellationTokenSource.Token));
    }
#endif
}
