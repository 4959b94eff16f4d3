using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EdiFabric;

using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Polly;
using Polly.Wrap;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils
{
    /// <summary>
    /// LePortalDataflowDbManager class
    /// </summary>
    public partial class LePortalDataflowDbManager
    {
        /// <summary>
        /// UpdateLEDocDescribution
        /// </summary> 
        /// <param name="database">database</param>
        /// <param name="leDto">leDto</param>
        /// <returns></returns>
        private async Task<bool> UpdateLEDocDescribution(IXROVOAppDbContext database, LeFileDto leDto)
        {
            ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentDescription);
            // Rows are matched by document id. A missing row is inserted and an existing one is
            // overwritten, each with its own SaveChanges.
            var spedDoc = await database.tEvraraLEDocumentDescription.FirstOrDefaultAsync(d => d.documentId == leDto.Id)
                    .ConfigureAwait(false);
            if (spedDoc == null)
            {
                // VorgangsId is only set when the row is first created. Both paths pass the
                // current local time to Map.
                spedDoc = new Torrador.IXROVO.Database.Tables.tEvraraLEDocumentDescription { VorgangsId = leDto.VorgangsId }.Map(
                            DateTime.Now, leDto, database);

                await database.tEvraraLEDocumentDescription.AddAsync(spedDoc).ConfigureAwait(false);
                await database.SaveChangesAsync().ConfigureAwait(false);
            }
            else
            {
                // Update Sped
                 spedDoc.Map(DateTime.Now, leDto, database);
                 // Update marks every column of the entity as modified, not only the ones Map
                 // changed.
                 database.Update(spedDoc);
                await database.SaveChangesAsync().ConfigureAwait(false);
            }
            // This always returns true. Database failures surface as exceptions, which OnRetry
            // treats as retryable.
            return true;
        }

        /// <summary>
        /// UpdateLEDocData
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="database">database</param>
        /// <param name="leDto">leDto</param>
        /// <returns></returns>
        private async Task<bool> UpdateLEDocData(IXROVOAppDbContext database, LeFileDto leDto, string targetFilePath)
        {
            ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentData);
            // A row is matched on DocumentId against the file's Id, so a repeated download updates
            // the existing row instead of adding a second one.
            var sped = await database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DocumentId == leDto.Id)
                    .ConfigureAwait(false);
            if (sped == null)
            {
                // Create Sped
                sped = new Torrador.IXROVO.Database.Tables.tEvraraLEDocumentData().Map(leDto, targetFilePath);

                // Set DOWNLOADED status
                sped.LEPortalStatus = "DOWNLOADED";

                await database.tEvraraLEDocumentData.AddAsync(sped).ConfigureAwait(false);
                await database.SaveChangesAsync().ConfigureAwait(false);
            }
            else
            {
                // Update Sped
                sped.LEPortalStatus = "DOWNLOADED";
                // An existing row keeps its other mapped fields. Only the status and the path are
                // refreshed to the new target file.
                sped.DocumentPath = targetFilePath;
                database.Update(sped);
                await database.SaveChangesAsync().ConfigureAwait(false);
            }
            // This always returns true. Failures arrive as exceptions.
            return true;
        }

#if LE_DATAFLOW_REPEAT // left out: the retry helper stands in LePortalDataflowDbManager.RequestWithPolly.cs (RequestWithPolly), the one in use
        /// <summary>
        /// Executes with wait and retry.
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="methodName">method name to extcute.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <param name="maxCount">maximum retry counts</param>
        /// <param name="onRetryAction">retry</param>
        /// <param name="waitTime">wait time (if timespan is null default wait will be used).</param>
        /// <param name="nullableResult">if this parameter is set to false then we retry if the result is null</param>
        /// <returns></returns>
        async Task<TResponse> OnRetry<TResponse>(string methodName, Func<Polly.Context, CancellationToken, Task<TResponse>> onRetryAction, int maxCount = 1, TimeSpan? waitTime = null, bool nullableResult = false)
        {
            var policy = MakeExecutionPolicy<TResponse>(maxCount, methodName, waitTime, nullableResult);

            // _context.PollyContext is passed to the policy so the onRetry callback reads the same
            // context, with its CancellationTokenSource entry, that the action receives.
            var retryResponse = await policy.ExecuteAsync(async (_) =>
            {
                // The token is fetched again on each attempt, so a cancellation raised in onRetry
                // reaches the next attempt.
                var response = await onRetryAction(_context.PollyContext, _context.CancellationUtil.GetCancellationToken());
                return response;

            }, _context.PollyContext);
            return retryResponse;
        }

        /// <summary>
        /// Makes the wait and retry execution policy.
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="maxRetryCount">retry count</param>
        /// <param name="methodName">method name to extcute.</param>
        /// <param name="waitTime">wait time (if timespan is null default wait will be used).</param>
        /// <param name="nullableResult">if this parameter is set to false then we retry if the result is null</param>
        /// <returns></returns>
        private AsyncPolicyWrap<TResponse> MakeExecutionPolicy<TResponse>(int maxRetryCount, string methodName, TimeSpan? waitTime, bool nullableResult)
        {
            // Retries when the action throws any exception, or returns null while nullableResult
            // is false. maxRetryCount counts retries, not attempts: with the default of 1, the
            // action runs at most twice. Every retry waits the same fixed time, waitTime or else
            // WaitForRetry.
            var policyResult = Policy
                .HandleResult<TResponse>(r => !nullableResult && r == null)
                .Or<Exception>()
                .WaitAndRetryAsync(maxRetryCount, c => waitTime ?? WaitForRetry, (delegateResult, retryCount, ctx) =>
                {
                    // The source comes from the Polly context under this key. If the key is
                    // missing, the as-cast gives null and the cancellation below is skipped.
                    var cancelSource = ctx["CancellationTokenSource"] as CancellationTokenSource;

                    // This branch covers a retry caused by a null result. There is no exception to
                    // log, so it logs only the method name and the retry number.
                    if (delegateResult == null || delegateResult.Exception == null)
                    {
                        _logger.LogError(_context?.BackgroundJob.Id, "LePortalMetadataManager {MethodName1}() failed. Retry {RetryCount} to execute {MethodName}()", methodName, retryCount, methodName);
                        return;
                    }

                    // A TaskCanceledException cancels the shared source instead of only being
                    // retried. Other exceptions are logged and then retried until maxRetryCount is
                    // used up.
                    if (delegateResult.Exception is TaskCanceledException)
                    {
                        cancelSource?.Cancel();
                    }

                    _logger.LogError(_context?.BackgroundJob.Id, delegateResult.Exception, "LePortalMetadataManager {MethodName}() failed. Exception!", methodName);

                    if (!(delegateResult.Exception is TaskCanceledException)) return;

                    cancelSource?.Cancel();
                });

            return policyResult.WrapAsync(Policy.NoOpAsync<TResponse>());
        }
#endif


    }
}
