using Torrador.CaldaVex.Elveria.Models;
using Polly;
using Polly.CircuitBreaker;
using Polly.Timeout;
using Polly.Wrap;
using Torrador.IXROVO.Database;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Tables;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;

using System;
using System.Text.Json;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils {
    public partial class LePortalDataflowDbManager {
#if LE_DATAFLOW_REPEAT // left out: the same field stands in LePortalDataflowDbManager.cs
        private readonly string _systemVersion;
#endif


        public LePortalDataflowDbManager(string systemVersion)
        {          
            _systemVersion = systemVersion;
        }


        /// <summary>
        /// HandleProcessAggregate.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="database"></param>
        /// <param name="map"></param>
        /// <param name="cts"></param>
        public async Task<bool> HandleProcessAggregate<T>(
            T response,
            IXROVOAppDbContext database,
            Func<T, tEvraraLEProcess, IXROVOAppDbContext, CancellationTokenSource, Task> map,
            CancellationTokenSource cts
        ) {
            // ExecuteAndCaptureAsync captures the final exception instead of rethrowing it, so
            // callers only ever see true or false; the cause of a failure is not surfaced here.
            var result = await WithRetry()
                .ExecuteAndCaptureAsync(async (c, ct) => {
                    return await ExecuteRetryActionAsync(
                        response,
                        database,
                        map,
                        _systemVersion,
                        cts
                    ).ConfigureAwait(false);
                }, cts.Token)
                .ConfigureAwait(false);

            // A successful outcome requires that no exception escaped the policy and that the
            // inner action returned true.
            return result.Outcome == OutcomeType.Successful && result.Result;
        }

        private async Task<bool> ExecuteRetryActionAsync<T>(
            T response, IXROVOAppDbContext database, Func<T, tEvraraLEProcess, IXROVOAppDbContext, CancellationTokenSource, Task> map, string systemVersion, CancellationTokenSource cts) {
            return await SaveProcessDetailsAnforderungAsync(
                response,
                database,
                async (dbProcess, t, db) => {
                    await map(t, dbProcess, db, cts).ConfigureAwait(false);

                }
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// SaveProcessDetailsAnforderungAsync.
        /// </summary>
        /// <param name="r"></param>
        /// <param name="database"></param>
        public async Task<bool> SaveProcessDetailsAnforderungAsync(AnforderungProcessGetResponse r, IXROVOAppDbContext database) {
            // No cancellation token is passed, so this retry loop cannot be cancelled from
            // outside.
            var result = await WithRetry()
                .ExecuteAndCaptureAsync(async (c, ct) => {
                    return await ExecuteSaveProcessDetailsAnforderungAsync(r, database).ConfigureAwait(false);
                }).ConfigureAwait(false);
            // As above, success requires both the absence of an exception and a true inner
            // result.
            return result.Outcome == OutcomeType.Successful && result.Result;
        }

        private async Task<bool> ExecuteSaveProcessDetailsAnforderungAsync(AnforderungProcessGetResponse r, IXROVOAppDbContext database) {
            return await SaveProcessDetailsAnforderungAsync(
                        r,
                        database,
                        async (dbProcess, r, db) => {
                            ArgumentNullException.ThrowIfNull(dbProcess);
                            ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
                            await CreateOrUpdateProcessDetails(db.tEvraraLeContactPerson,
                                                                p => p.VorgangsId == dbProcess.VorgangsId,
                                                                () => [new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)!)!],
                                                                t => [t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)!)!]
                                                                ).ConfigureAwait(false);

                            // A missing DocumentRequestData or list yields an empty sequence, so
                            // no document requests are touched instead of throwing.
                            var dtos = LeDocumentRequestSearchResponse.Map(r.DocumentRequestData)?.DocumentRequestListe
                                ?? [];

                            ArgumentNullException.ThrowIfNull(db.tEvraraLeDocumentRequest);

                            // Each document request is matched by ObjectId against the portal Id,
                            // so a repeated Id in the list updates the same row twice and the
                            // later entry wins.
                            foreach (var dto in dtos) {
                                await CreateOrUpdateProcessDetails(
                                    db.tEvraraLeDocumentRequest,
                                    s => s.ObjectId == dto.Id,
                                    () => [dto.Map()],
                                    t => [t.Update(dto)]
                                ).ConfigureAwait(false);
                            }

                            ArgumentNullException.ThrowIfNull(db.tEvraraLeDocumentRequestSearch);

                            // Search entries are matched by VorgangsId, not per document; the
                            // update delegate returns rows unchanged, so existing search entries
                            // are kept as they are rather than refreshed from the response.
                            await CreateOrUpdateProcessDetails(
                                                                db.tEvraraLeDocumentRequestSearch,
                                                                s => s.VorgangsId == dbProcess.VorgangsId,
                                                                () => LeDocumentRequestSearchResponse.Map(r.DocumentRequestData)?.DocumentRequestListe?.Select(dto => new tEvraraLeDocumentRequestSearch().Map(dto)!)
                                                                ?? System.Linq.Enumerable.Empty<tEvraraLeDocumentRequestSearch>(),
                                                                t => [t]
                                                                ).ConfigureAwait(false);

                            // Nothing is persisted until this call, so a failure in any step above
                            // leaves the whole case unsaved and the retry policy runs the full
                            // sequence again.
                            await db.SaveChangesAsync().ConfigureAwait(false);
                });
        }


        /// <summary>
        /// HandleProcessAggregate.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="database"></param>
        /// <param name="cts"></param>
        public async Task<bool> HandleProcessAggregate(
            EmitProcessGetResponse response,
            IXROVOAppDbContext database, CancellationTokenSource cts) {
            // This overload nests two retry scopes: the outer WithRetry here and whatever retries
            // the inner HandleProcessAggregate applies, so attempts can multiply.
            var result = await WithRetry()
                .ExecuteAndCaptureAsync(async (c, ct) => {
                    var (success, _) = await HandleProcessAggregate(
                        response,
                        _systemVersion,
                        database,
                        r => r.LeistungserbringerProcessData,
                        async (r, dbProcess, db, c) => {
                            ArgumentNullException.ThrowIfNull(dbProcess);
                            ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
                            await CreateOrUpdateProcessDetails(db.tEvraraLeContactPerson,
                                                                p => p.VorgangsId == dbProcess.VorgangsId,
                                                                () => [new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)!)!],
                                                                t => [t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)!)!]
                                                                ).ConfigureAwait(false);

                            // Only the contact person is written in this path; document requests
                            // are not updated.
                            await db.SaveChangesAsync().ConfigureAwait(false);
                        },
                        CancellationTokenSource.CreateLinkedTokenSource(ct)
                    ).ConfigureAwait(false);
                    // The inner success flag is returned and, together with the outer outcome,
                    // decides the method result.
                    return success;
                }, cts.Token)
                .ConfigureAwait(false);

            return result.Outcome == OutcomeType.Successful && result.Result;
        }

        /// <summary>
        /// SaveProcessDetailsEmitAsync.
        /// </summary>
        /// <param name="r"></param>
        /// <param name="database"></param>
        public async Task<bool> SaveProcessDetailsEmitAsync(
            EmitProcessGetResponse r,
            IXROVOAppDbContext database) {
            // Like the other entry points, no cancellation token reaches this policy.
            var result = await WithRetry()
                .ExecuteAndCaptureAsync(async (c, ct) => {
                    return await SaveProcessDetailsEmitAsync(
                        r,
                        database,
                        async (dbProcess, r, db) => {
                            ArgumentNullException.ThrowIfNull(dbProcess);
                            ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
                            await CreateOrUpdateProcessDetails(db.tEvraraLeContactPerson,
                                                                p => p.VorgangsId == dbProcess.VorgangsId,
                                                                () => [new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)!)!],
                                                                t => [t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)!)!]
                                                                ).ConfigureAwait(false);

                            // Saving inside the delegate keeps the contact person update and its
                            // save in one retried unit.
                            await db.SaveChangesAsync().ConfigureAwait(false);
                        }
                    ).ConfigureAwait(false);
                }).ConfigureAwait(false);
            return result.Outcome == OutcomeType.Successful && result.Result;
        }
    }
}
