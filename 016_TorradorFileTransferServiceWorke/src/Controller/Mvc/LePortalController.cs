/*
 * Serves an admin-only page and JSON endpoints for browsing processes in the Elveria service and
 * moving documents between them. Every action reads the tenant from the session and creates one
 * Elveria client per tenant that Configuration.GetTenants returns. It then works through those
 * clients in order. Processes merges search results across tenants, and Process returns the first
 * tenant's match. TransferProcess copies selected documents from a source process into a target
 * process and deletes the originals that are marked deletable. Outcomes and error messages go back
 * to the caller as a LePortalViewModel serialized to JSON.
 */
using System.Linq.Expressions;
using Newtonsoft.Json;
using Hangfire.Server;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.Worker.Mvc.Models;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using System.Threading;

using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc;

// ReSharper disable once IdentifierTypo
[Authorize("AdminApi")]
public class LePortalController : MvcBaseController
{
    public LePortalController(IXROVOAppDbContext database,
        WorkerConfiguration configuration,
        ConfigManager configManager,
        ILogger<LePortalController> logger)
            : base(database, configuration, configManager, logger)
    {
    }

    public Task<IActionResult> Index()
    {
        // The page is only rendered when the session holds a tenant. Without one, the user is
        // redirected to logout.
        var tenant = HttpContext.Session.GetString("Tenant");
        if (tenant == null)
        {
            return Task.FromResult<IActionResult>(RedirectToLocal("/Account/Logout"));
        }

        var model = new LePortalViewModel
        {
            Title = "LePortal - Vorgänge",
            Active = BaseViewModel.ActiveMenu.LePortalProcesses
        };

        return Task.FromResult<IActionResult>(View(model));
    }

    public async Task<JsonResult> TransferProcess(
        [FromQuery] string? sourceVorgangsId,
        [FromQuery] string? sourceExtVNo,
        [FromQuery] string? checkedSourceDocIds,
        [FromQuery] string? targetVorgangsId,
        [FromQuery] string? targetExtVNo)
    {
        var tenant = HttpContext.Session.GetString("Tenant");
        var model = new LePortalViewModel
        {
            Title = "LePortal - Vorgänge",
            Active = BaseViewModel.ActiveMenu.LePortalProcesses
        };

        // checkedSourceDocIds is a JSON array of document ids, such as ["a1","b2"]. If it is
        // absent or deserializes to null, the empty model is returned and nothing is transferred.
        string[]? checkedDocIds = null;
        if (checkedSourceDocIds != null)
        {
            checkedDocIds = JsonConvert.DeserializeObject<string[]>(checkedSourceDocIds);
        }

        if (checkedDocIds == null)
        {
            return Json(model);
        }

        // ToList materializes the projection, so each tenant's client is created once and reused
        // by the loop below.
        var tenants = Configuration.GetTenants(tenant, Logger)
            .Select(p => new
            {
                p.Ik,
                Client = ElveriaUtils.CreateElveriaClient(Configuration, p, Logger, typeof(Program).Assembly.GetName().Version, "LePortalControllerMVC", default)
            })
            .ToList();

        if (!tenants.Any())
        {
            return Json(model);
        }

        foreach (var tenantObj in tenants)
        {
            var client = tenantObj.Client;

            // A null source process from any tenant returns immediately, so tenants after it are
            // not processed.
            var sourceProcess = await client.ProcessGet(sourceExtVNo, sourceVorgangsId);
            if (sourceProcess == null)
                return Json(model);

            foreach (var docId in checkedDocIds)
            {
                // Ids that do not occur in the source process's DocumentList are skipped without
                // any message.
                var sourceDocDto = sourceProcess.DocumentList.FirstOrDefault(d => d.Id == docId);
                if (sourceDocDto == null)
                {
                    continue;
                }

                // The upload runs inside the download's using block because it reads the
                // downloaded stream directly. Download and upload each get their own timeout from
                // the configuration.
                try
                {
                    // D O W N L O A D   T H E   F I L E 

                    using (var downloadCancelTokenSource = new CancellationTokenSource(Configuration.DownloadFileTimeout))
                    using (var fileResponse = await client.DocumentDownload(docId, null, sourceVorgangsId, downloadCancelTokenSource.Token).ConfigureAwait(false))
                    {
                        // U P L O A D   T O   T H E   T A R G E T   P R O C E S S 

                        var targetDocument = await client.DocumentUpload(string.Empty, sourceDocDto.DocumentType, sourceDocDto.DocumentArt,
                                targetExtVNo, null, null, null,
                                new FileParameter(fileResponse.Stream, sourceDocDto.OriginalFileName, sourceDocDto.Mimetype), targetVorgangsId,
                                new CancellationTokenSource(Configuration.UploadFileTimeout).Token)
                            .ConfigureAwait(false);
                    }

                    // Deletable is nullable, and only an explicit true deletes the source. Null or
                    // false leave it in place, which turns the transfer into a copy.
                    if (sourceDocDto.Deletable != null && sourceDocDto.Deletable.Value == true)
                    {
                        // D E L E T E   T H E   S O U R C E   F I L E

                        var documentDelete = await client.DocumentDelete(docId, sourceExtVNo, sourceVorgangsId)
                            .ConfigureAwait(false);


                        // The completion message is logged only when the delete call returns null.
                        if (documentDelete == null)
                        {
                            Logger.LogDebug("[{instanceName}] Deleting uploaded document done.", "LePortalMVC");
                        }
                    }
                }
                catch (Exception e)
                {
                    // The first failure stops the remaining documents for this tenant, since break
                    // only leaves the inner loop. The outer loop continues with the next tenant,
                    // and the error message is reported back in the model.
                    Logger.LogDebug(e, "[{LePortalMvc}] An error occurred during transferring files. {Exception}", "LePortalMVC", e.Message);
                    model.ErrorMessage = "An error occurred during transfering files. See logs.";
                    break;
                }
            }
        }

        return Json(model);
    }

    public async Task<JsonResult> Processes(
        [FromQuery] string vorgangsTyp,
        [FromQuery] int offset = 0,
        [FromQuery] int limit = 100,
        [FromQuery] string? searchPhrase = null)
    {
        var tenant = HttpContext.Session.GetString("Tenant");
        var model = new LePortalViewModel { Title = "LePortal - Vorgänge", Active = BaseViewModel.ActiveMenu.LePortalProcesses };

        // searchPhrase is a JSON object with mode and phrase fields. For example,
        // {"mode":"txtSearchName","phrase":"Meier"} sets the Name filter.
        dynamic? searchInfo = null;
        if (searchPhrase != null)
        {
            searchInfo = JsonConvert.DeserializeObject(searchPhrase);
        }

        var tenants = Configuration.GetTenants(tenant, Logger)
            .Select(p => new
            {
                p.Ik,
                Client = ElveriaUtils.CreateElveriaClient(Configuration, p, Logger, typeof(Program).Assembly.GetName().Version, "LePortalControllerMVC", default)
            })
            .ToList();

        if (!tenants.Any())
            return Json(model);

        // The aggregate starts as an empty list with a count of zero, so each tenant's results can
        // be appended and summed below.
        model.Processes = new ProcessSearchResponse
        {
            VorgangsListe = new List<ProcessResponse>(),
            PageInformation = new PagingDto { FilteredDataMaxCount = 0 }
        };

        foreach (var tenantObj in tenants)
        {
            string? fallNr = null;
            string? name = null;

            // Only the modes txtSearchFallNr and txtSearchName set a filter. Any other mode, or no
            // searchPhrase at all, searches without FallNr or Name.
            if (searchInfo != null && searchInfo?.mode == "txtSearchFallNr")
            {
                fallNr = searchInfo?.phrase;
            }
            else if (searchInfo?.mode == "txtSearchName")
            {
                name = searchInfo?.phrase;
            }

            var client = tenantObj.Client;

            // Enum.Parse is case-sensitive and throws for an unknown vorgangsTyp. The same offset
            // and limit are sent to every tenant, so paging applies to each tenant separately, not
            // to the merged list.
            var result = await client.ProcessSearch(
                new ProcessSearchQuery
                {
                    Offset = offset,
                    Limit = limit,
                    VorgangsTyp = (VorgangsTyp)Enum.Parse(typeof(VorgangsTyp), vorgangsTyp),
                    FallNr = fallNr,
                    Name = name
                });

            if (result != null)
            {
                model.Processes.VorgangsListe = model.Processes.VorgangsListe.Concat(result.VorgangsListe).ToList();
                // The total adds each tenant's FilteredDataMaxCount and falls back to the size of
                // the returned page. For example, a tenant reporting 250 plus a tenant with no
                // paging info and 3 items gives 253.
                model.Processes.PageInformation.FilteredDataMaxCount = model.Processes.PageInformation.FilteredDataMaxCount + (result.PageInformation?.FilteredDataMaxCount ?? result.VorgangsListe?.Count ?? 0);
            }
        }

        return Json(model);
    }

    public async Task<JsonResult> Process(
        [FromQuery] string vorgangsId,
        [FromQuery] string externeVorgangsNummer)
    {
        var tenant = HttpContext.Session.GetString("Tenant");
        var model = new LePortalViewModel
        {
            Title = "LePortal - Vorgang",
            Active = BaseViewModel.ActiveMenu.LePortalProcesses
        };

        var tenants = Configuration.GetTenants(tenant, Logger)
            .Select(p => new
            {
                p.Ik,
                Client = ElveriaUtils.CreateElveriaClient(Configuration, p, Logger, typeof(Program).Assembly.GetName().Version, "LePortalControllerMVC", default)
            })
            .ToList();

        if (!tenants.Any())
        {
            return Json(model);
        }

        foreach (var tenantObj in tenants)
        {
            var client = tenantObj.Client;

            // Tenants are asked in order, and the first non-null process is returned as-is rather
            // than wrapped in the view model.
            var result = await client.ProcessGet(externeVorgangsNummer, vorgangsId);
            if (result != null)
            {
                return Json(result);
            }
        }

        // When no tenant finds the process, the model without process data is returned.
        return Json(model);
    }
}
