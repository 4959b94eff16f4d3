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
    /// <summary>
    /// Anonymous access applies to every action unless the action sets its own [Authorize].
    /// </summary>
    [Controller]
    [AllowAnonymous]
    public class HomeController : MvcBaseController
    {
        public HomeController(
            IXROVOAppDbContext database,
            WorkerConfiguration configuration,
            ConfigManager configManager,
            ILogger<HomeController> logger) : base(database, configuration, configManager, logger)
        {
        }

        /// <summary>
        /// Method-level [Authorize] overrides the class-level [AllowAnonymous] only for this
        /// action, so signed-in users alone reach the dashboard.
        /// </summary>
        [Authorize]
        public IActionResult Index()
        {
            // A signed-in user without a tenant in the session is logged out, because the
            // dashboard needs a chosen tenant.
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
