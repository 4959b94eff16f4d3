/*
 * Serves the admin tools page and its background actions. MvcBaseController holds the injected
 * database context, worker configuration, config manager and logger, and resolves the identity
 * managers from request services. ToolsController reads the tenant from the "Tenant" session key
 * and points the shared database context at that tenant's connection string before it runs any
 * query. Its actions render the tools view, copy .hlicdoc files into paths recorded in the
 * database, start a background archive import, and report that import's state as a number.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Backend.Processor._301;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.FileTransfer.Service.Worker.Mvc.Models;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc
{
    /// <summary>
    /// Base for MVC controllers; it stores the shared services and loads the configuration file
    /// whenever an instance is constructed.
    /// </summary>
    public class MvcBaseController : Microsoft.AspNetCore.Mvc.Controller
    {
        protected readonly Microsoft.Extensions.Logging.ILogger Logger;

        public MvcBaseController(
            IXROVOAppDbContext database,
            WorkerConfiguration configuration,
            ConfigManager configManager,
            Microsoft.Extensions.Logging.ILogger logger)
        {
            Logger = logger;
            Database = database;
            Configuration = configuration;
            ConfigManager = configManager;

            // This runs during construction, before any action calls ConfigManager.GetConnection.
            ConfigManager.ReadConfigFile();
        }

        protected IXROVOAppDbContext Database { get; }

        protected WorkerConfiguration Configuration { get; }

        protected ConfigManager ConfigManager { get; }

        /// <summary>
        /// The identity managers are resolved from HttpContext.RequestServices each time they are
        /// read, so they are only usable while a request is being handled.
        /// </summary>
        protected Microsoft.AspNetCore.Identity.RoleManager<IXROVO.Database.Tables.tEvraraUserRole> RoleManager => HttpContext.RequestServices
            .GetRequiredService<Microsoft.AspNetCore.Identity.RoleManager<IXROVO.Database.Tables.tEvraraUserRole>>();

        protected Microsoft.AspNetCore.Identity.SignInManager<IXROVO.Database.Tables.tEvraraUser> SignInManager => HttpContext.RequestServices
            .GetRequiredService<Microsoft.AspNetCore.Identity.SignInManager<IXROVO.Database.Tables.tEvraraUser>>();

        protected Microsoft.AspNetCore.Identity.UserManager<IXROVO.Database.Tables.tEvraraUser> UserManager => HttpContext.RequestServices
            .GetRequiredService<Microsoft.AspNetCore.Identity.UserManager<IXROVO.Database.Tables.tEvraraUser>>();

        protected Microsoft.AspNetCore.Mvc.IActionResult RedirectToLocal(string returnUrl)
        {
            return Url.IsLocalUrl(returnUrl) ? 
                Redirect(returnUrl) : 
                RedirectToAction("Index", "Home");
        }
    }
}
namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc
{
    /// <summary>
    /// The "AdminApi" policy applies to every action in this controller.
    /// </summary>
    [Authorize("AdminApi")]
    public class ToolsController : MvcBaseController
    {
        private readonly ILoggerFactory _loggerFactory;

        private IServiceProvider ServiceProvider { get; }

        public MessageHelper301 MessageHelper301 { get; }

        public ToolsController(
            IXROVO.Database.IXROVOAppDbContext database,
            WorkerConfiguration configuration,
            ConfigManager configManager,
            IServiceProvider serviceProvider,
            MessageHelper301 messageHelper301,
            ILogger<ToolsController> logger,
            ILoggerFactory loggerFactory) :
            base(database, configuration, configManager,
                logger)
        {
            ServiceProvider = serviceProvider;
            MessageHelper301 = messageHelper301;
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// Without a tenant in the session the user is sent to logout. The action never awaits, so
        /// it wraps its result in completed tasks.
        /// </summary>
        public Task<IActionResult> Index()
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (currentTenant == null)
            {
                return Task.FromResult(RedirectToLocal("/Account/Logout"));
            }

            var viewModel = new ToolsViewModel
            {
                Title = "Tools",
                Active = BaseViewModel.ActiveMenu.Tools
            };

            return Task.FromResult((IActionResult)View(viewModel));
        }

        /// <summary>
        /// Returns false for a bad or missing directory, a missing tenant or connection, or any
        /// outer error. It returns true even when single files were skipped or failed. Files are
        /// matched by name only: C:\in\a.hlicdoc is copied to a stored path such as
        /// D:\docs\x\a.hlicdoc.
        /// </summary>
        [HttpPost]
        public async Task<bool> CopyLeDocuments(string leDocSourcePath)
        {
            // Invalid path
            if (!leDocSourcePath.IsValidPath())
            {
                Logger.LogError("Invalid document source directory specified! Directory: {Directory}", leDocSourcePath);
                return false;
            }

            // Directory does not exist
            if (!Directory.Exists(leDocSourcePath))
            {
                Logger.LogError("The document source directory does not exist! Directory: {Directory}", leDocSourcePath);
                return false;
            }

            var tenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(tenant))
            {
                Logger.LogError("No tenant specified!");
                return false;
            }

            var connection = ConfigManager.GetConnection(tenant);

            try
            {
                // This is inside the try, so a missing tenant connection is logged and the action
                // returns false.
                ArgumentNullException.ThrowIfNull(connection, nameof(connection));

                // The connection string has to be set before the document query below runs against
                // the context.
                Database.InstanceConnectionString =
                connection.BuildConnectionString();
                
                // This overload searches only the top level of the directory, not its
                // subdirectories.
                var sourceFiles = Directory.GetFiles(leDocSourcePath, "*.hlicdoc");

                // Get all database entries with a filled LE Document path property
                var filesInDatabase = await Database.tEvraraLEDocumentData
                    .Select(d => d.DocumentPath)
                    .Where(s => !string.IsNullOrEmpty(s))
                    .ToListAsync();

                foreach (var sourcePath in sourceFiles)
                {
                    // Get filename of the file in the hard disk
                    var sourceFileInfo = new FileInfo(sourcePath);

                    // Compare with the target path entries from the database
                    var targetPath = filesInDatabase.FirstOrDefault(s => new FileInfo(s).Name == sourceFileInfo.Name);

                    // There is no entry in the database for this LE document
                    if (string.IsNullOrEmpty(targetPath))
                    {
                        Logger.LogWarning("File not found in database! File: {FilePath}", sourcePath);
                        continue;
                    }

                    try
                    {
                        // Is the File already in the destination?
                        if (System.IO.File.Exists(targetPath))
                        {
                            Logger.LogWarning("Target file does already exists in filesystem! Skipping. File: {FilePath}",
                                targetPath);
                            continue;
                        }

                        System.IO.File.Copy(sourcePath, targetPath);
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, "Error occurred during copying file!");
                    }
                }

            }
            catch (Exception e)
            {
                Logger.LogError(e, "An error occurred!");

                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true at once in both cases. If the static RunningInstance is set, nothing new
        /// starts. Otherwise the import runs in a Task.Run that is never awaited, so its outcome is
        /// not reported here.
        /// </summary>
        [HttpPost]
        public async Task<bool> ImportAnfmArchiv()
        {
            if (ImportArchivProcessor.RunningInstance != null)
                return true;

            var mapper = ServiceProvider.GetRequiredService<Import301DtoMapper<IXROVO.Database.IXROVOAppDbContext>>();
            
            var processor = new ImportArchivProcessor(ServiceProvider, Configuration, ConfigManager, MessageHelper301, mapper, _loggerFactory.CreateLogger<ImportArchivProcessor>());

            // The tenant is read here while the request is active, because the background task can
            // still be running after the action has returned.
            var currentTenant = HttpContext.Session.GetString("Tenant");

            var _ = Task.Run(async () => {
                processor.ForceExecute = true;
                // A null tenant throws inside the background task, so the caller still receives
                // true.
                ArgumentNullException.ThrowIfNull(currentTenant, nameof(currentTenant));
                // CancellationToken.None means ending the request does not cancel the import.
                await processor.Execute(null, currentTenant, CancellationToken.None).ConfigureAwait(false);
            });

            return true;
        }

        /// <summary>
        /// The codes are: 0 when the database can't be reached, on an error, or when no import is
        /// active; 1 when an ImportArchivProcessor instance is running in this process; 2 when
        /// tEvraraProgramState has an "AnfmArchiv" row. The connection check comes first because
        /// the state query needs the connection string.
        /// </summary>
        [HttpGet]
        public async Task<int> ImportAnfmArchivStatus()
        {
            try
            {
                var connected =
                    await CheckDbConnection().ConfigureAwait(false);

                if (!connected)
                    return 0;

                if (ImportArchivProcessor.RunningInstance != null)
                    return 1;

                var running = Database.tEvraraProgramState.Any(s => s.PropertieName == "AnfmArchiv");

                return running ? 2 : 0;
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"An error occurred in {nameof(ToolsController)}::{nameof(ImportAnfmArchivStatus)}");
                return 0;
            }
        }

        /// <summary>
        /// When the context already has a connection string, tenant stays empty and GetConnection
        /// receives string.Empty. Otherwise the session tenant is used. Any exception, including a
        /// null connection, is logged and returns false.
        /// </summary>
        private async Task<bool> CheckDbConnection()
        {
            try
            {
                var tenant = string.Empty;

                if (string.IsNullOrEmpty(Database.InstanceConnectionString))
                {
                    tenant = HttpContext.Session.GetString("Tenant");
                    if (string.IsNullOrEmpty(tenant))
                    {
                        Logger.LogError("No tenant specified!");
                        return false;
                    }
                }

                var connection = ConfigManager.GetConnection(tenant);

                ArgumentNullException.ThrowIfNull(connection, nameof(connection));

                Database.InstanceConnectionString =
                connection.BuildConnectionString();

                // The result is discarded; the query only proves the database answers with the
                // connection string just set.
                _ = await Database.tEvraraProgramState.AnyAsync().ConfigureAwait(false);

                return true;
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"An error occurred in {nameof(ToolsController)}::{nameof(CheckDbConnection)}");

                return false;
            }
        }
    }
}
