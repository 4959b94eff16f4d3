/*
 * Copies process data from API response models into local database tables for the LePortal
 * dataflow. HandleVdpProcessAggregate passes the VDP response, a selector and an aggregation
 * callback to the shared HandleProcessAggregate routine, and returns only the first item of its
 * tuple. DoLeistungserbringerProcessAggregation builds a callback that writes four kinds of detail
 * rows for one stored process, in fixed order: contact persons, inspection cases, inspection, then
 * question updates. Each kind goes through CreateOrUpdateProcessDetails, with rows selected by the
 * process's VorgangsId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

public partial class LePortalDataflowDbManager
{
    public async Task<bool> HandleVdpProcessAggregate(VdpProcessGetResponse response, IXROVOAppDbContext database, CancellationToken ct)
    {
         // A linked token source is created from ct, so the shared routine gets its own source
         // that still cancels when ct does. The other items of the returned tuple are discarded.
         return (await HandleProcessAggregate(
            response,
            _systemVersion,
            database,
            r => r.LeistungserbringerProcessData,
            DoVdpProcessAggregation,
            CancellationTokenSource.CreateLinkedTokenSource(ct))
        .ConfigureAwait(false)).Item1;
    }

    /// <summary>
    /// The returned delegate captures response, whose Id is stamped into ExtId on newly built
    /// inspection-case and question-update rows. The delegate's own r parameter supplies the data
    /// that gets mapped.
    /// </summary>
    private Func<VbtProcessGetResponse, tEvraraLEProcess, IXROVOAppDbContext, Task> DoLeistungserbringerProcessAggregation(VbtProcessGetResponse response)
    {
        return async (r, dbProcess, db) =>
        {
            // Each table check sits just before its own step, so a null table later in the
            // sequence throws only after the earlier steps have already been awaited.
            ArgumentNullException.ThrowIfNull(dbProcess);

            // Process contact persons
            ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
            // Rows are selected by the stored process's VorgangsId. The first factory builds new
            // rows, and the second maps the response onto an existing row t, in both cases as one
            // contact person.
            await CreateOrUpdateProcessDetails(
                    db.tEvraraLeContactPerson,
                    p => p.VorgangsId == dbProcess.VorgangsId,
                    () =>
                    {
                        return new List<tEvraraLeContactPerson>
                        {
                            new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData))
                        };
                    },
                    t =>
                    {
                        return new List<tEvraraLeContactPerson>
                        {
                            t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData))
                        };
                    }
                ).ConfigureAwait(false);

            // Process inspection cases
            ArgumentNullException.ThrowIfNull(db.tEvraraLeInspectionCase);
            await CreateOrUpdateProcessDetails(
                db.tEvraraLeInspectionCase,
                x => x.VorgangsId == dbProcess.VorgangsId,
                () =>
                {
                    // Every listed inspection case becomes its own row; for example, three entries
                    // in BegehungsfallListe yield three rows, each with ExtId set to response.Id.
                    IEnumerable<LeBegehungsfallDTO> l = LeBegehungsfallDTO.Map(r.BegehungsfaelleData?.BegehungsfallListe);
                    return l.Select(dto => new tEvraraLeInspectionCase { ExtId = response.Id }.Map(dto));
                },
                t =>
                {
                    // Only list entries whose Id equals the existing row's ExtId are mapped onto
                    // that row.
                    return LeBegehungsfallDTO.Map(r.BegehungsfaelleData?.BegehungsfallListe.Where(f => f.Id == t.ExtId)).Select(dto => t.Map(dto));
                }
            ).ConfigureAwait(false);

            // Process inspection
            ArgumentNullException.ThrowIfNull(db.tEvraraLeInspection);
            await CreateOrUpdateProcessDetails(
                    db.tEvraraLeInspection,
                    i => i.VorgangsId == dbProcess.VorgangsId,
                    () =>
                    {
                        return new List<tEvraraLeInspection>
                        {
                            new tEvraraLeInspection().Map(LeBegehungResponse.Create(r.BegehungData))
                        };
                    },
                    t =>
                    {
                        return new List<tEvraraLeInspection>
                        {
                            t.Map(LeBegehungResponse.Create(r.BegehungData))
                        };
                    }
                ).ConfigureAwait(false);

            // Process question updates
            ArgumentNullException.ThrowIfNull(db.tEvraraLeQuestionUpdate);
            await CreateOrUpdateProcessDetails(
                db.tEvraraLeQuestionUpdate,
                u => u.VorgangsId == dbProcess.VorgangsId,
                () =>
                {
                    // Answer data is mapped into a single new row, tagged with response.Id in the
                    // same way as new inspection cases.
                    return new List<tEvraraLeQuestionUpdate>
                    {
                        new tEvraraLeQuestionUpdate { ExtId = response.Id }.Map(LeQuestionResponse.Map(r.AntwortData))
                    };
                },
                t =>
                {
                    return new List<tEvraraLeQuestionUpdate>
                    {
                        t.Map(LeQuestionResponse.Map(r.AntwortData))
                    };
                }
            ).ConfigureAwait(false);
        };
    }
}
