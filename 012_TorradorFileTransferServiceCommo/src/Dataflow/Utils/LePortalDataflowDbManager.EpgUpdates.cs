/*
 * Writes the detail data from one EPG process get response into the database for one stored
 * process. ProcessGetDataUpdates calls CreateOrUpdateProcessDetails for contact person, question,
 * VDP and document request search rows filtered by the process's VorgangsId, and once per document
 * request filtered by ObjectId. Each call passes a row filter, a builder for new rows and a
 * function turning an existing row into its updated rows. The calls are awaited one after another
 * on the same db context.
 */
using System.Text.Json;


using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

using Newtonsoft.Json;

using Polly;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

public partial class LePortalDataflowDbManager
{
    public async Task ProcessGetDataUpdates(tEvraraLEProcess dbProcess, EpgProcessGetResponse r, IXROVOAppDbContext db)
    {
        ArgumentNullException.ThrowIfNull(dbProcess);
        // Each table set is checked for null just before it is used, so a missing set stops the
        // method at that table.
        ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
        await CreateOrUpdateProcessDetails(db.tEvraraLeContactPerson, p => p.VorgangsId == dbProcess.VorgangsId,
            () =>
            {
                // The contact person is a single row per process, built from AnsprechpartnerData
                // in both the create and the update branch.
                return new List<tEvraraLeContactPerson>
                {
                    new tEvraraLeContactPerson().Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)),
                };
            },
            t => new List<tEvraraLeContactPerson>
            {
                t.Map(LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)),
            }).ConfigureAwait(false);

        ArgumentNullException.ThrowIfNull(db.tEvraraLeQuestion);
        await CreateOrUpdateProcessDetails(db.tEvraraLeQuestion, q => q.VorgangsId == dbProcess.VorgangsId,
            () => LeFrageDTO.Map(r.FragenData?.FragenListe).Select(dto => tEvraraLeQuestionExtensions.Map(new tEvraraLeQuestion(), dto)),
            t =>
            {
                // The existing question row is paired with the response question whose Id equals
                // its ObjectId.
                var f = r.FragenData?.FragenListe.FirstOrDefault(f => f.Id == t.ObjectId)!;
                return new List<tEvraraLeQuestion>
                {
                    t.Update(f),
                };
            }).ConfigureAwait(false);

        ArgumentNullException.ThrowIfNull(db.tEvraraLeVdp);
        await CreateOrUpdateProcessDetails(db.tEvraraLeVdp, v => v.VorgangsId == dbProcess.VorgangsId,
            () => r.VdpData?.VdpData?.Select(dto => tEvraraLeVdpExtensions.Map(new tEvraraLeVdp(), LeVdpResponse.Map(dto))) ?? Enumerable.Empty<tEvraraLeVdp>(),
            t => r.VdpData?.VdpData?.Where(v => v.Id == t.ObjectId).Select((dto) => tEvraraLeVdpExtensions.Map(t, LeVdpResponse.Map(dto))) ?? Enumerable.Empty<tEvraraLeVdp>())
            .ConfigureAwait(false);

        // A null mapping result or list leaves dtoList empty, and the loop below then makes no
        // calls.
        var dtoList = (LeDocumentRequestSearchResponse.Map(r.DocumentRequestData)?.DocumentRequestListe ?? Array.Empty<LeDocumentRequestDTO>());
        ArgumentNullException.ThrowIfNull(db.tEvraraLeDocumentRequest);
        foreach (var dto in dtoList)
        {
            // Document requests are matched by ObjectId against the DTO Id rather than by
            // VorgangsId, one call per DTO.
            await CreateOrUpdateProcessDetails(db.tEvraraLeDocumentRequest, s => s.ObjectId == dto.Id,
                () =>
                {
                    return new List<tEvraraLeDocumentRequest>
                    {
                        dto.Map(),
                    };
                },
                t =>
                {
                    return new List<tEvraraLeDocumentRequest>
                    {
                        t.Update(dto),
                    };
                }).ConfigureAwait(false);
        }

        ArgumentNullException.ThrowIfNull(db.tEvraraLeDocumentRequestSearch);
        // DocumentRequestData is mapped again here to fill the search rows kept per process.
        await CreateOrUpdateProcessDetails(db.tEvraraLeDocumentRequestSearch, s => s.VorgangsId == dbProcess.VorgangsId,
            () => LeDocumentRequestSearchResponse.Map(r.DocumentRequestData)?.DocumentRequestListe?.Select(dto => tEvraraLetEvraraLeDocumentRequestSearchExtensions.Map(new tEvraraLeDocumentRequestSearch(), dto)) ?? Enumerable.Empty<tEvraraLeDocumentRequestSearch>(),
            t => LeDocumentRequestSearchResponse.Map(r.DocumentRequestData)?.DocumentRequestListe?.Where(d => d.Id == t.ObjectId).Select(dto =>
            tEvraraLetEvraraLeDocumentRequestSearchExtensions.Map(t, dto)) ?? Enumerable.Empty<tEvraraLeDocumentRequestSearch>())
            .ConfigureAwait(false);
    }

}
