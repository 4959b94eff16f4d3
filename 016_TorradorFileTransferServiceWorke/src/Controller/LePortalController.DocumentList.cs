/*
 * Two endpoints take a hospital case id, find processes of one fixed process type with that id,
 * and stream one entry for each question update of those processes that has an appointment result
 * set. Each call first sets up the database connection, then queries the processes, then queries
 * each process's updates in turn, yielding results as they are read. The POST variant returns
 * LeDocument items and replaces a missing date with DateTime.MinValue. The GET variant returns
 * tuples that keep the date nullable, and it tags its log entries with the controller and tenant.
 */
using Hangfire;
using Hangfire.Common;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Serilog.Context;
using System.Linq.Expressions;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    public partial class LePortalController : BaseController
    {
        [HttpPost("GetListDocument")]
        public async IAsyncEnumerable<LeDocument> GetListDocumentAsync(DocumentsRequest request)
        {
            // If the connection cannot be set up, the stream simply ends empty, with no error sent
            // back.
            if (!InitializeDatabaseConnection()) yield break;

            // Null or empty case ids are excluded on the process side, so a request with an empty
            // case id matches nothing.
            Expression<Func<tEvraraLEProcess, bool>> predicateProcess = p => !string.IsNullOrEmpty(p.KhFallNr)
                                                                          && p.KhFallNr == request.CaseIdHospital
                                                                          && p.VorgangsTyp == VorgangsTyp.LEonlineC2023.Value();


            // All matching processes are loaded before any are streamed, followed by one update
            // query per process.
            var processes = await Database.tEvraraLEProcess.Where(predicateProcess).ToListAsync();

            foreach (var process in processes)
            {
                Expression<Func<tEvraraLeQuestionUpdate, bool>> predicateUpdate = u => u.VorgangsId == process.VorgangsId;
                var listUpdate = await Database.tEvraraLeQuestionUpdate.Where(predicateUpdate).ToListAsync().ConfigureAwait(false);
                //check the any dates were updates
                foreach (var update in listUpdate)
                {
                    // Only the first true flag counts, checked in the order one, two, three. With
                    // Zwei and Drei both true, for example, TerminZweiDat is returned. Updates
                    // with no true flag yield nothing.
                    if (update.ErgebnisTerminEins == true)
                        yield return new(update.TerminEinsDat ?? DateTime.MinValue, process.KhFallNr);
                    else if (update.ErgebnisTerminZwei == true)
                        yield return new(update.TerminZweiDat ?? DateTime.MinValue, process.KhFallNr);
                    else if (update.ErgebnisTerminDrei == true)
                        yield return new(update.TerminDreiDat ?? DateTime.MinValue, process.KhFallNr);
                }
            }
        }

        [HttpGet("GetListDocument/{caseIdHospital}")]
        public async IAsyncEnumerable<(DateTime? TerminDat, string Id)> GetListDocumentAsync(string caseIdHospital)
        {
            // The property is removed when the enumeration completes or is disposed early.
            using var logContext = LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant);
            if (!InitializeDatabaseConnection()) yield break;

            Expression<Func<tEvraraLEProcess, bool>> predicateProcess = p => !string.IsNullOrEmpty(p.KhFallNr)
                                                                          && p.KhFallNr == caseIdHospital
                                                                          && p.VorgangsTyp == VorgangsTyp.LEonlineC2023.Value();
            var processes = await Database.tEvraraLEProcess.Where(predicateProcess).ToListAsync().ConfigureAwait(false);
            foreach (var process in processes)
            {
                Expression<Func<tEvraraLeQuestionUpdate, bool>> predicateUpdate = u => u.VorgangsId == process.VorgangsId;
                var listUpdate = await Database.tEvraraLeQuestionUpdate.Where(predicateUpdate).ToListAsync().ConfigureAwait(false);
                //check the any dates were updates
                foreach (var update in listUpdate)
                {
                    // The selection matches the POST variant, but a missing date stays null here.
                    if (update.ErgebnisTerminEins == true)
                        yield return (update.TerminEinsDat, process.KhFallNr);
                    else if (update.ErgebnisTerminZwei == true)
                        yield return (update.TerminZweiDat, process.KhFallNr);
                    else if (update.ErgebnisTerminDrei == true)
                        yield return (update.TerminDreiDat, process.KhFallNr);
                }
            }
        }
    }
}
