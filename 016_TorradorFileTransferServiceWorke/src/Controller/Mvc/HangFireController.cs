/*
 * Serves the admin page for the Hangfire section under the "hfire" route prefix, protected by the
 * AdminApi policy. Its single action renders the page only while the session holds a tenant, and
 * otherwise redirects the user to logout.
 */
using Torrador.FileTransfer.Service.Common;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Database;
using Torrador.FileTransfer.Service.Worker.Mvc.Models;
using Torrador.FileTransfer.Service.Configuration;
using Hangfire;
using Hangfire.Server;
using Torrador.IXROVO.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.IXROVO.Common.Helper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Torrador.IXROVO.Common.Config;
using System;

namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc;

[Controller]
[Authorize("AdminApi")]
[Route("hfire")]
public class HangFireController : MvcBaseController
{
    public HangFireController(IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager, ILogger<HangFireController> logger) : base(database, configuration, configManager, logger)
    {
    }


    /// <summary>
    /// The view model only marks the Hangfire menu entry as active and sets the title. This action
    /// loads no job data itself.
    /// </summary>
    [HttpGet]
    public IActionResult Index()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant");
        if (currentTenant is null)
        {
            return RedirectToLocal("/Account/Logout");
        }

        var viewModel = new BaseViewModel
        {
            Active = BaseViewModel.ActiveMenu.Hangfire,
            Title = "HangFire"
        };
        return View(viewModel);
    }
}
