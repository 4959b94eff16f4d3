/*
 * Stores process responses of two kinds in the database by handing each one to
 * HandleProcessAggregate, together with the system version, the context and a selector for its
 * LeistungserbringerProcessData. Each overload also passes a callback that receives the response,
 * the matching stored process and the context. For the Ubl kind, the callback writes three detail
 * tables keyed by the process's VorgangsId through CreateOrUpdateProcessDetails. The boolean each
 * overload returns is the first item of the aggregate's tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Microsoft.Extensions.Logging;
using Torrador.CaldaVex.Elveria.Models;
using Polly;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils
{
    public partial class LePortalDataflowDbManager
    {
        /// <summary>
        /// The lambda runs after HandleProcessAggregate has resolved the stored process. The
        /// caller's token is passed as a linked source, so cancelling ct also cancels that source.
        /// </summary>
        public async Task<bool> GetProcessAndUpdateDbWithMapping(
            UblProcessGetResponse response,
            IXROVOAppDbContext database,
            CancellationToken ct
        ) => (await HandleProcessAggregate<UblProcessGetResponse>(
            response,
            _systemVersion,
            database,
            (UblProcessGetResponse r) => r.LeistungserbringerProcessData,
            async (r, dbProcess, db, c) =>
            {
                // Every detail write below filters on dbProcess.VorgangsId, so a missing process
                // stops the callback here with an ArgumentNullException.
                System.ArgumentNullException.ThrowIfNull(dbProcess, nameof(dbProcess));

                // AnsprechpartnerData
                System.ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
                // Each call takes a filter for the existing rows, a factory for new rows and a
                // mapper that turns an existing row into its replacement rows. Here the process
                // has one contact row, built from AnsprechpartnerData.
                await CreateOrUpdateProcessDetails<tEvraraLeContactPerson>(
                    db.tEvraraLeContactPerson,
                    p => p.VorgangsId == dbProcess.VorgangsId,
                    () => new List<tEvraraLeContactPerson> { new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) },
                    t => new List<tEvraraLeContactPerson> { t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) }
                ).ConfigureAwait(false);

                // BegehungsfallListeData
                System.ArgumentNullException.ThrowIfNull(db.tEvraraLeInspectionCase);
                // For an existing row, only list entries whose Id equals the row's ExtId are
                // mapped onto it. For example, a row with ExtId 7 and entries 5 and 7 maps only
                // entry 7. If BegehungsfaelleData is null, the ?. skips the Where call as well,
                // and null goes to the mapping.
                await CreateOrUpdateProcessDetails<tEvraraLeInspectionCase>(
                    db.tEvraraLeInspectionCase,
                    x => x.VorgangsId == dbProcess.VorgangsId,
                    () => LeBegehungsfallDTO.Map(r.BegehungsfaelleData?.BegehungsfallListe)
                        .Select(dto => Torrador.FileTransfer.Service.Common.Database.Tables.Extensions.tEvraraLeInspectionCaseExtensions.Map(
                            new tEvraraLeInspectionCase { ExtId = response.Id }, dto)),
                    t => LeBegehungsfallDTO.Map(
                        r.BegehungsfaelleData?.BegehungsfallListe.Where(f => f.Id == t.ExtId)
                    ).Select(dto => Torrador.FileTransfer.Service.Common.Database.Tables.Extensions.tEvraraLeInspectionCaseExtensions.Map(t, dto))
                ).ConfigureAwait(false);

                // BegehungData
                System.ArgumentNullException.ThrowIfNull(db.tEvraraLeInspection);
                // Like the contact row, this is a single row per process, built from BegehungData.
                await CreateOrUpdateProcessDetails<tEvraraLeInspection>(
                    db.tEvraraLeInspection,
                    i => i.VorgangsId == dbProcess.VorgangsId,
                    () => new List<tEvraraLeInspection>
                    { new tEvraraLeInspection().Map(LeBegehungResponse.Create(r.BegehungData)) },
                    t => new List<tEvraraLeInspection>
                    { t.Map(LeBegehungResponse.Create(r.BegehungData)) }
                ).ConfigureAwait(false);

                return;
            },
            CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false)
        ).Item1;

        /// <summary>
        /// The Vbt overload uses the same aggregate handling, but its callback only checks for the
        /// stored process and writes no detail tables.
        /// </summary>
        public async Task<bool> GetProcessAndUpdateDbWithMapping(
            VbtProcessGetResponse response,
            IXROVOAppDbContext database,
            CancellationToken ct
        ) => (await HandleProcessAggregate<VbtProcessGetResponse>(
            response,
            _systemVersion,
            database,
            (VbtProcessGetResponse r) => r.LeistungserbringerProcessData,
            async (r, dbProcess, db, c) =>
            {
                System.ArgumentNullException.ThrowIfNull(dbProcess, nameof(dbProcess));
                return;
            },
            CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false)
        ).Item1;
    }
}
