/*
 * Serves an HTTP GET endpoint that streams the commissioning dates for one hospital case number.
 * It tags log events with the controller and tenant, then opens the database connection. Next it
 * selects "LEP_VDP" process rows for the case and uses them as a subquery to find VDP rows. When
 * the connection fails or no rows are found, it yields one unsuccessful response with a German
 * message and ends the stream. Otherwise it yields one successful response per VDP row.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Database.Tables;
using Serilog.Context;
using System.Data.Common;
using Torrador.IXROVO.Common.Extensions;
using Microsoft.EntityFrameworkCore.ValueGeneration.Internal;
using Torrador.Wcf.Proxy.Hub;

namespace Torrador.FileTransfer.Service.Worker.Controller;

public partial class LePortalController : BaseController
{
    [HttpGet]
    [Route("Hospital/LeDates/{caseIdHospital}")]
    public async IAsyncEnumerable<LeDateOfCommissioningResponse> LeDates(string caseIdHospital)
    {
        // The using scope spans the whole iterator, so the property stays on log events until
        // enumeration finishes or is disposed.
        using var logCaseContext = LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant);
        if (!InitializeDatabaseConnection())
        {
            yield return new LeDateOfCommissioningResponse
            {
                ErrorMessage = "Es konnte keine Datenbankverbindung hergestellt werden!",
                Success = false
            };
            yield break;
        }

        // This query is deferred: it runs only in the check below and as a subquery of the VDP
        // filter.
        var processIds = Database.tEvraraLEProcess.Where(p => !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr == caseIdHospital && p.VorgangsTyp == "LEP_VDP");
        if (!await processIds.AnyAsync().ConfigureAwait(false))
        {
            yield return new LeDateOfCommissioningResponse
            {
                ErrorMessage = "Es konnte keine Prüfanzeige zu dieser Aufnahmenummer gefunden werden!",
                Success = false
            };
            yield break;
        }

        var tEvraraLeVdps = Database.tEvraraLeVdp.Where(v => processIds.Any(p => p.VorgangsId == v.VorgangsId));
        if (!await tEvraraLeVdps.AnyAsync().ConfigureAwait(false))
        {
            yield return new LeDateOfCommissioningResponse
            {
                ErrorMessage = "Es konnte kein Beauftragungsdatum zu der Prüfanzeige anhand der angegeben Aufnahmenummer gefunden werden!",
                Success = false
            };
            yield break;
        }

        // Each matching VDP row produces its own item, so two rows for one process give two
        // responses with the same case number.
        foreach (var tEvraraLeVdp in tEvraraLeVdps)
        {
            yield return new LeDateOfCommissioningResponse
            {
                DateOfCommissioning = tEvraraLeVdp.DatumBeauftragung,
                CaseId = caseIdHospital,
                ProcessId = tEvraraLeVdp.VorgangsId,
                Success = true
            };
        }
    }
}
