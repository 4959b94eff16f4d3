/*
 * Stores an EPG process response in the database, writing the process's emit data, question list
 * and contact person into their own tables, each matched by the process's VorgangsId. Every table
 * goes through CreateOrUpdateProcessDetails, which gets a row filter, a factory for new rows and a
 * mapper for a row it is handed.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;
using Polly;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils
{
    public partial class LePortalDataflowDbManager
    {
        private async Task AddOrUpdateProcessDetails(EmitProcessGetResponse r, tEvraraLEProcess dbProcess, IXROVOAppDbContext db, CancellationTokenSource tokenSource)
        {
            ArgumentNullException.ThrowIfNull(dbProcess, nameof(dbProcess));

            // Each table set is checked just before it is used, so a missing one throws before any
            // of its rows are written.
            ArgumentNullException.ThrowIfNull(db.tEvraraLeEmit);

            await CreateOrUpdateProcessDetails(db.tEvraraLeEmit, e => e.VorgangsId == dbProcess.VorgangsId, () => new List<tEvraraLeEmit> { new tEvraraLeEmit().Map(LeEmitResponse.Map(r.EmitData)) }, t => new List<tEvraraLeEmit> { t.Map(LeEmitResponse.Map(r.EmitData)) }).ConfigureAwait(false);

            ArgumentNullException.ThrowIfNull(db.tEvraraLeQuestion);

            // Questions can yield many rows, one per DTO; a missing FragenData passes null to
            // LeFrageDTO.Map.
            await CreateOrUpdateProcessDetails(db.tEvraraLeQuestion, q => q.VorgangsId == dbProcess.VorgangsId, () => LeFrageDTO.Map(r.FragenData?.FragenListe).Select(dto => new tEvraraLeQuestion().Map(dto)), t => SelectQuestions(r, t)).ConfigureAwait(false);

            ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);

            await CreateOrUpdateProcessDetails(db.tEvraraLeContactPerson, p => p.VorgangsId == dbProcess.VorgangsId, () => new List<tEvraraLeContactPerson> { new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) }, t => new List<tEvraraLeContactPerson> { t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) }).ConfigureAwait(false);
        }
        public async Task<bool> HandleProcessAggregate(EpgProcessGetResponse response, IXROVOAppDbContext database, CancellationToken ct)
        {
            // The linked source cancels when ct does; the callback ignores it. Only the tuple's
            // first element is returned.
            return (await HandleProcessAggregate(response, _systemVersion, database, r => r.LeistungserbringerProcessData, (r, dbProcess, db, _) => ProcessGetDataUpdates(dbProcess, r, db), CancellationTokenSource.CreateLinkedTokenSource(ct)).ConfigureAwait(false)).Item1;
        }
    }
}
