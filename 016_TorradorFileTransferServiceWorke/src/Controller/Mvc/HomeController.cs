/*
 * Serves the admin dashboard page. Index requires the AdminApi policy and then checks the session
 * for a "Tenant" value. If that value is missing, the user is redirected to logout. Otherwise the
 * view is rendered with a model that marks the dashboard menu entry as active.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.Worker.Mvc.Models;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database;

namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc
{
    [Controller]
    public class HomeController : MvcBaseController
    {
        /// <summary>
        /// All dependencies are passed unchanged to MvcBaseController; this controller keeps no
        /// state of its own.
        /// </summary>
        public HomeController(
            IXROVOAppDbContext database,
            WorkerConfiguration configuration,
            ConfigManager configManager,
            ILogger<HomeController> logger) : base(database, configuration, configManager, logger)
        {
        }

        /// <summary>
        /// Only users signed in with the login cookie reach the dashboard, as on the other admin
        /// pages.
        /// </summary>
        [Authorize("AdminApi")]
        public IActionResult Index()
        {
            // Passing authorization does not ensure the session holds a tenant, so a session
            // without one is sent to logout instead of showing the dashboard.
            if (this.HttpContext.Session.GetString("Tenant") == null)
            {
                return this.RedirectToLocal("/Account/Logout");
            }

            return this.View(
                new BaseViewModel
                {
                    Title = "Dashboard",
                    Active = BaseViewModel.ActiveMenu.Dashboard
                });
        }
    }
}
