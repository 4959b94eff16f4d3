/*
 * Abstract API controller base that gives derived controllers ping, version and
 * tenant-initialization endpoints, plus logging helpers and tenant-scoped database access.
 * Initialize stores the requested tenant in the client session. DbTenant reads it back, and
 * InitializeDatabaseConnection uses it to set the connection string on the injected database
 * context. The user-name lookups copy that connection string into a freshly scoped context, so
 * they reach the tenant's database only after InitializeDatabaseConnection has succeeded in the
 * same request.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Common.Helper;
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    [ApiController]
    public abstract class BaseController : ControllerBase
    {
        protected readonly IXROVO.Database.IXROVOAppDbContext Database;
        protected readonly Configuration.WorkerConfiguration Configuration;
        protected readonly IXROVO.Common.Config.ConfigManager ConfigManager;
        private readonly IServiceProvider _serviceProvider;
        protected readonly ILogger Logger;

        protected BaseController(
            IServiceProvider serviceProvider,
            IXROVO.Database.IXROVOAppDbContext database,
            Configuration.WorkerConfiguration configuration,
            IXROVO.Common.Config.ConfigManager configManager,
            ILogger logger)
        {
            Logger = logger;
            _serviceProvider = serviceProvider;
            Database = database;
            Configuration = configuration;
            ConfigManager = configManager;
        }

        public IServiceProvider ServiceProvider => _serviceProvider;

        [HttpGet("Ping")]
        public Task<ActionResult> Ping()
        {
            return Task.FromResult<ActionResult>(Ok("PONG"));
        }

        [HttpGet("Version")]
        [ResponseCache(Duration = 300, Location = ResponseCacheLocation.Any)]
        public Task<ActionResult> Version()
        {
            // The version comes from the assembly that contains Program, not from the assembly of
            // a derived controller.
            var informationalVersion = typeof(Program).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
            if (informationalVersion == null)
            {
                return Task.FromResult<ActionResult>(Ok("<unknown>"));
            }

            // A four-digit major, optional pre-release parts and a mandatory "+build" suffix are
            // needed; for example "1234.5.6-rc.2+78" yields "Version 1234.5.6 (Build: 78)", while
            // a string without "+" fails to match and gives "<unknown>".
            var r = new Regex(@"^(?<major>\d{4})\.(?<minor>\d{1,2})\.(?<patch>\d{1,2})(\-\w*\.\d*)*\+(?<build>\d*)");
            var m = r.Match(informationalVersion.InformationalVersion);

            return Task.FromResult<ActionResult>(Ok(m.Success ? $"Version {m.Groups["major"].Value}.{m.Groups["minor"].Value}.{m.Groups["patch"].Value} (Build: {m.Groups["build"].Value})" : "<unknown>"));
        }

        [HttpGet("Initialize")]
        public ActionResult Initialize([FromQuery] string tentant)
        {
            // The config file is reread on every call, so the tenant lookup sees the file's
            // current contents.
            ConfigManager.ReadConfigFile();
            var connection = ConfigManager.GetConnection(tentant);
            // The tenant is stored even when no connection is configured for it;
            // InitializeDatabaseConnection reports that case later by returning false.
            HttpContext.Session.SetString("Tenant", tentant);

            return Ok();
        }

        protected void LogError(Exception e, string message, params object[] propertyValues)
        {
            Logger.LogError(e, message, propertyValues);
        }

        protected void LogError(string message, params object[] propertyValues)
        {
            Logger.LogError(message, propertyValues);
        }

        protected void LogWarning(string message, params object[] propertyValues)
        {
            Logger.LogWarning(message, propertyValues);
        }

        protected string DbTenant
        {
            get => HttpContext.Session.GetString("Tenant");
        }

        /// <summary>
        /// Returns false when the session holds no tenant or the tenant has no configured
        /// connection; the context's connection string is changed only on success.
        /// </summary>
        protected bool InitializeDatabaseConnection()
        {
            var tenant = DbTenant;
            if (string.IsNullOrEmpty(tenant))
                return false;

            var connection = ConfigManager.GetConnection(tenant);
            if (connection == null)
            {
                return false;
            }

            Database.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
            return true;
        }

        protected async Task<string> GetAttachedByUserName(string ursprung)
        {
            // Substring checks run before the numeric parse, and "MD" wins over "LE" when the
            // origin contains both.
            if (ursprung.Contains("EVRARA") || ursprung.Contains("MD")) return "MD";

            if (ursprung.Contains("LE")) return "LE";

            // A separate scope gives the query its own context, which is disposed when the method
            // returns.
            using var scope = _serviceProvider.CreateScope();

            await using var _ = scope.ServiceProvider.GetRequiredService<IXROVO.Database.IXROVOAppDbContext>().AsAsyncDisposable(out var vipdbContext).ConfigureAwait(false);
            vipdbContext.InstanceConnectionString = Database.InstanceConnectionString;

            // A non-numeric origin that matched neither marker makes Convert.ToInt32 throw a
            // FormatException.
            var attachedBy = Convert.ToInt32(ursprung);

            // An origin of zero means no attaching user, so no query is made.
            if (attachedBy == 0) return string.Empty;

            var tEvraraUser = await vipdbContext.tEvraraUser.FirstOrDefaultAsync(m => m.UserID == attachedBy).ConfigureAwait(false);

            if (tEvraraUser != null)
            {
                return tEvraraUser.FullName;
            }

            return string.Empty;
        }

        protected async Task<string> GetUserName(int? userId)
        {
            // A null id gives an empty name and 0 gives "System"; any other id is looked up, and
            // an unknown id also gives an empty name.
            switch (userId)
            {
                case null:
                    return string.Empty;
                case 0:
                    return "System";
            }

            using var scope = _serviceProvider.CreateScope();

            await using var _ = scope.ServiceProvider.GetRequiredService<IXROVO.Database.IXROVOAppDbContext>().AsAsyncDisposable(out var vipdbContext).ConfigureAwait(false);
            vipdbContext.InstanceConnectionString = Database.InstanceConnectionString;

            var tEvraraUser = await vipdbContext.tEvraraUser.FirstOrDefaultAsync(m => m.UserID == userId).ConfigureAwait(false);

            return tEvraraUser?.FullName ?? string.Empty;
        }
    }
}
