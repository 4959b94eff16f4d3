using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Torrador.Hangfire.Extensions;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Extensions;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

public partial class LePortalDataflowDbManager
{
    private async Task<bool> SaveStrpruefungProcessAsync(StrpruefungProcessGetResponse response, IXROVOAppDbContext database, CancellationToken ct)
    {
        // Only the success flag is returned; the saved process itself is discarded here.
        return (await HandleProcessAggregate(response, _systemVersion, database, static g => g.LeistungserbringerProcessData, async (r, dbProcess, db, _) =>
            {
                System.ArgumentNullException.ThrowIfNull(dbProcess, "dbProcess");
                System.ArgumentNullException.ThrowIfNull(db.tEvraraLeOPS, "db.tEvraraLeOPS");

                await CreateOrUpdateProcessDetails(
                    db.tEvraraLeOPS,
                    o => o.VorgangsId == dbProcess.VorgangsId,
                    () => LeOpsDTO.Map(r.OpsData?.OpsListe)
                        .Select(dto => new tEvraraLeOPS().Map(dto)),
                    t => LeOpsDTO.Map(r.OpsData?.OpsListe?.Where(o => o.Id == t.ObjectId))
                        .Select(dto => t.Map(dto))).ConfigureAwait(false);

                System.ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson, "db.tEvraraLeContactPerson");

                await CreateOrUpdateProcessDetails(
                    db.tEvraraLeContactPerson,
                    p => p.VorgangsId == dbProcess.VorgangsId,
                    () => new List<tEvraraLeContactPerson> { new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) },
                    t => new List<tEvraraLeContactPerson> { t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) }).ConfigureAwait(false);

                System.ArgumentNullException.ThrowIfNull(db.tEvraraLeLocation, "db.tEvraraLeLocation");

                await CreateOrUpdateProcessDetails(
                    db.tEvraraLeLocation,
                    p => p.VorgangsId == dbProcess.VorgangsId,
                    () => LeLokationDTO.Map(r.LokationData?.LokationListe)
                            .Select(dto => new tEvraraLeLocation().Map(dto)),
                    t => LeLokationDTO.Map(r.LokationData?.LokationListe?.Where(l => l.Id == t.ObjectId))
                        .Select(dto => t.Map(dto))).ConfigureAwait(false);
            }, CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false)).Item1;
    }

#if LE_DATAFLOW_REPEAT // left out: LePortalDataflowDbManager.cs holds the fuller HandleProcessAggregate (it also writes the details); the process part stands there as InitLeProcess
    private Task<(bool, tEvraraLEProcess?)> HandleProcessAggregate<T>(
        T response,
        string? systemVersion,
        IXROVOAppDbContext database,
        Func<T, ProcessResponse?> getProcessData,
        Func<T, tEvraraLEProcess?, IXROVOAppDbContext, CancellationTokenSource, Task> addDetails,
        CancellationTokenSource? cts)
    {
        var processResponse = getProcessData(response);

        async Task<(bool, tEvraraLEProcess?)> Function(CancellationTokenSource cts)
        {
            // Returning before any database work means a cancelled run writes nothing for this
            // case.
            if (cts.IsCancellationRequested)
                return (false, null);

            // A case number that is null, empty or the literal "<empty>" counts as missing; such a
            // process is skipped and reported as not saved.
            if (string.IsNullOrEmpty(processResponse?.KhFallNr) || processResponse.KhFallNr == "<empty>")
            {
                // cannot create process instance without casenumber (KH-Fall nr)
                _logger.LogWarning("KhFallNr is empty or null! Skipping creation of tEvraraLEProcess! ProcessId: {ProcessId}", processResponse.VorgangsId);
                return (false, null);
            }

            (bool newDatabaseRecord, tEvraraLEProcess? dbProcess) = await
                CheckForLeProcessExists(database, processResponse.VorgangsId, processResponse.KhFallNr, processResponse.Id, processResponse.VorgangsStatus, cts).ConfigureAwait(false);

            // No process row means the details have nothing to attach to, so the whole aggregate
            // is reported as not saved.
            if (dbProcess is null)
                return (false, null);

            // The system version is stamped only on new records; an existing record keeps its own
            // LeSystemVersion.
            var process = dbProcess.Map(processResponse, newDatabaseRecord ? systemVersion : dbProcess.LeSystemVersion);

            _logger.LogInformation(
                _context?.BackgroundJob.Id,
                newDatabaseRecord ? "Saving new process CaseId: {CaseId} - ProcessId: {ProcessId} - ProcessTyp:{ProcessTyp}" : "Updating process CaseId: {CaseId} - ProcessId: {ProcessId} - ProcessTyp:{ProcessTyp}",
                process.KhFallNr, process.VorgangsId, process.VorgangsTyp ?? "<empty process typ>");

            System.ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess, "database.tEvraraLEProcess");

            // The record is matched on VorgangsId, so SaveChangesAsync afterwards inserts or
            // updates exactly one process row per VorgangsId.
            database.tEvraraLEProcess.AddOrUpdate(p => p.GetType().GetProperty(nameof(p.VorgangsId)), process);

            // Saved before UpdateComplaints and before the details are written, so both work
            // against the stored process row.
            await database.SaveChangesAsync().ConfigureAwait(false);

            await UpdateComplaints(database, process, _logger).ConfigureAwait(false);

            await addDetails(response, process, database, cts).ConfigureAwait(false);

            await database.SaveChangesAsync().ConfigureAwait(false);

            return (true, process);
        }

        // Function only reads cts.IsCancellationRequested, which throws if cts is null, so callers
        // are expected to pass a token source.
        return Function(cts!);
    }
#endif
}
