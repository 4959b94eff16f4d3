/*
 * Serves the admin configuration page and its JSON endpoints for reading and changing worker
 * settings. Every action first reads the "Tenant" value from the session. GET actions combine
 * three sources: the shared WorkerConfiguration, the per-tenant entries it returns, and one option
 * row from the tenant's own database. POST actions change one setting per request and then persist
 * it through Configuration.Save or Database.SaveChangesAsync. Passwords are kept encrypted with
 * SimpleAes and are decrypted only into the models returned to the page. Most save actions report
 * failure as false instead of throwing, so the page can handle each field on its own.
 */
using Torrador.FileTransfer.Service.Common;
using Torrador.IXROVO.Database.Tables;
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Database;
using Torrador.FileTransfer.Service.Worker.Mvc.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.IXROVO.Common.Security.Encryption;
using Torrador.IXROVO.Common.Helper;
using System.Linq.Expressions;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Config;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using ByteSizeLib;

namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc;

/// <summary>
/// Every action requires the AdminApi authorization policy. The Database, Configuration,
/// ConfigManager and Logger members used below are supplied through MvcBaseController.
/// </summary>
[Controller]
[Authorize("AdminApi")]
public class ConfigurationController : MvcBaseController
{
    public ConfigurationController(IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager, ILogger<ConfigurationController> logger) : base(database, configuration, configManager, logger)
    {
    }

    /// <summary>
    /// Renders the page only for a session that carries a tenant. The view model just marks the
    /// Configuration menu entry and sets the page title.
    /// </summary>
    public IActionResult Index()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant");
        if (currentTenant is null)
        {
            // Without a session tenant, none of the tenant-bound actions can work, so the user is
            // logged out.
            return RedirectToLocal("/Account/Logout");
        }

        var viewModel = new BaseViewModel
        {
            Active = BaseViewModel.ActiveMenu.Configuration,
            Title = "Konfiguration"
        };

        return View(viewModel);
    }

    [HttpGet]
    public async Task<ConfigurationSettingsModel> LoadSettings()
    {
        // A missing session tenant becomes an empty string. That string fails the connection
        // lookup below, so the action throws instead of returning partial settings.
        var currentTenant = HttpContext.Session.GetString("Tenant") ?? string.Empty;

        // GetConnection maps the tenant name to its database connection settings. A null result
        // means the tenant is not configured.
        var connection = ConfigManager.GetConnection(currentTenant);
        if (connection is null)
        {
            throw new ApplicationException("Session 'Tenant' is not founded in Server configuration.");
        }

        ArgumentNullException.ThrowIfNull(connection, nameof(connection));

        // Points the context at this tenant's database. The option row is stored per tenant, so
        // the query below must run after this assignment.
        Database.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);

        // OptionsKey is trimmed in the query so keys stored with padding still match. When no row
        // exists, the document path is returned as an empty string.
        var settings = await Database.tEvraraOptionen.FirstOrDefaultAsync(o =>
            o.OptionsKey.Trim().Equals(
                "DOCUMENT_SETTINGS_ELVERIA_TRANSFER_DIRECTORY"));

        var pollingInterval = Configuration.PollingInterval;
        var dtoModel =
            new ConfigurationSettingsModel
            {
                LeDocumentPath = settings?.Value ?? string.Empty,
                PollingInterval = pollingInterval,
                IxrovoAppPath = Configuration.IXROVOAppPath,
                TempPath = Configuration.TempDirectory,
                ProxyUrl = Configuration.ProxyUrl,
                ProxyUser = Configuration.ProxyUser,
                ProxyPassword = await SimpleAes.DecryptAsync(Configuration.ProxyPassword),
                UseSystemProxy = Configuration.UseSystemProxy,
                ElveriaUrl = Configuration.ElveriaUrl,
                ElveriaAuthUrl = Configuration.ElveriaAuthUrl,
            };

        return dtoModel;
    }

    /// <summary>
    /// This is an iterator method. The tenant check and GetTenants run only when the result is
    /// enumerated, not when the action is invoked. A missing tenant therefore throws during
    /// enumeration.
    /// </summary>
    [HttpGet]
    public IEnumerable<ConfigurationIkSettingsModel> LoadIkSettings()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant");
        ArgumentNullException.ThrowIfNull(currentTenant, nameof(currentTenant));

        var tenants = Configuration.GetTenants(currentTenant, Logger);
        if (tenants is null)
        {
            // An unknown tenant list produces an empty sequence.
            yield break;
        }

        foreach (var tenant in tenants)
        {
            yield return new ConfigurationIkSettingsModel()
            {
                ClientId = tenant.ElveriaClientId,
                ClientSecret = tenant.ElveriaClientSecret,
                MaxUploadSize = (int)ByteSize.FromBytes(Convert.ToDouble(tenant.MaxUploadSize)).MebiBytes,

                Ik = tenant.Ik
            };
        }
    }

    /// <summary>
    /// Returns a copy of the tenant's 301 import settings with the network password decrypted for
    /// display.
    /// </summary>
    [HttpGet]
    public Import301Config LoadImport301Settings()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant") ?? string.Empty;

        // The tenant is resolved through the worker configuration here, not through ConfigManager.
        // An unknown tenant is logged before the exception is thrown.
        var globalTenantConfig = Configuration.GetGlobalTenantConfig(currentTenant, Logger);

        if (globalTenantConfig is null)
        {
            Logger.LogError("ConfigurationController::LoadImport301Settings: Tenant {CurrentTenant} wurde nicht gefunden", currentTenant);
            throw new ApplicationException("Session 'Tenant' is not founded in Server configuration.");
        }

        try
        {
            // When the tenant has no 301 settings yet, defaults are created and attached to the
            // in-memory configuration. They reach disk only through a later Configuration.Save.
            var ImportService301 = globalTenantConfig.ImportService301 ??
                (globalTenantConfig.ImportService301 = ImportServiceExtension.CreateImport301ConfigForTenant(currentTenant));

            var importConfig = (Import301Config)ImportService301.Clone()!;

            // The password is read from the stored settings and passed through SafeDecrypt. A
            // blank password stays empty, and a value that cannot be decrypted is returned as
            // stored.
            importConfig.NetworkUser.Password = SafeDecrypt(globalTenantConfig.ImportService301.NetworkUser.Password);
            return importConfig;
        }
        catch (Exception e)
        {
            // Any failure while creating, cloning or decrypting is rethrown as one configuration
            // error, with the original exception as the inner exception.
            throw new Exception("Configuration for ImportService301 is not valid.", e);
        }
    }


    /// <summary>
    /// Follows the same steps as LoadImport301Settings, applied to the 21 import settings.
    /// </summary>
    [HttpGet]
    public Import21Config LoadImport21Settings()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant") ?? string.Empty;

        var globalTenantConfig = Configuration.GetGlobalTenantConfig(currentTenant, Logger);

        if (globalTenantConfig is null)
        {
            Logger.LogError("ConfigurationController::LoadImport21Settings: Tenant {CurrentTenant} wurde nicht gefunden", currentTenant);
            throw new ApplicationException("Session 'Tenant' is not founded in Server configuration.");
        }

        try
        {
            // Missing 21 settings get defaults in the same way as the 301 section above.
            var import21Config = globalTenantConfig.ImportService21 ??
                (globalTenantConfig.ImportService21 = ImportServiceExtension.CreateImport21ConfigForTenant(currentTenant));

            var importConfig = (Import21Config)import21Config.Clone()!;

            importConfig.NetworkUser.Password = SafeDecrypt(globalTenantConfig.ImportService21.NetworkUser.Password);
            return importConfig;
        }
        catch (Exception e)
        {
            throw new Exception("Configuration for ImportService21 is not valid.", e);
        }
    }

    /// <summary>
    /// Yields at most one item. The client receives either a one-element array with the common
    /// storage path or an empty array when the tenant is unknown.
    /// </summary>
    [HttpGet]
    public IEnumerable<ConfigurationTenantSettingsModel> LoadTenantSettings()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant");
        ArgumentNullException.ThrowIfNull(currentTenant, nameof(currentTenant));

        var globalTenantConfig = Configuration.GetGlobalTenantConfig(currentTenant, Logger);
        if (globalTenantConfig is null)
        {
            yield break;
        }

        yield return new ConfigurationTenantSettingsModel()
        {
            CommonStoragePath = globalTenantConfig.CommonStoragePath
        };
    }

    /// <summary>
    /// Updates one field of the 301 or 21 import settings, chosen by name, from the string sent by
    /// the form. It then saves the whole configuration.
    /// </summary>
    [HttpPost]
    public async Task<bool> ImportService(string value, string name)
    {
        var currentTenant = HttpContext.Session.GetString("Tenant") ?? string.Empty;
        var globalTenantConfig = Configuration.GetGlobalTenantConfig(currentTenant, Logger);
        if (globalTenantConfig is null)
        {
            return false;
        }

        // Both sections are created first, so every case below can write without null checks,
        // whichever section it targets.
        globalTenantConfig.ImportService301 ??= ImportServiceExtension.CreateImport301ConfigForTenant(currentTenant);
        globalTenantConfig.ImportService21 ??= ImportServiceExtension.CreateImport21ConfigForTenant(currentTenant);

        // An unrecognised name changes nothing, but the configuration is still saved and true is
        // returned.
        switch (name)
        {
            case "sourceKH301":
                globalTenantConfig.ImportService301.SourceKH = value;
                break;
            case "sourceKK301":
                globalTenantConfig.ImportService301.SourceKK = value;
                break;
            case "send301":
                globalTenantConfig.ImportService301.Send = value;
                break;
            case "target301":
                globalTenantConfig.ImportService301.Target = value;
                break;
            case "pathExe301":
                globalTenantConfig.ImportService301.PathExe = value;
                break;
            case "includePattern301":
                globalTenantConfig.ImportService301.IncludePattern = value;
                break;
            case "excludePattern301":
                globalTenantConfig.ImportService301.ExcludePattern = value;
                break;
            // Dates, intervals and flags use TryParse, and unparseable input keeps the previous
            // value instead of failing. For example, pollingInterval301 "00:10:00" sets ten
            // minutes, while "abc" leaves the interval unchanged.
            case "startDate301":
                globalTenantConfig.ImportService301.StartDate =
                    DateTime.TryParse(value, out DateTime startDateValue)
                        ? startDateValue
                        : globalTenantConfig.ImportService301.StartDate;
                break;
            case "endDate301":
                globalTenantConfig.ImportService301.EndDate =
                    DateTime.TryParse(value, out DateTime endDate)
                        ? endDate
                        : globalTenantConfig.ImportService301.EndDate;
                break;
            case "pollingInterval301":
                globalTenantConfig.ImportService301.PollingInterval =
                    TimeSpan.TryParse(value, out TimeSpan pollingInterval301)
                        ? pollingInterval301
                        : globalTenantConfig.ImportService301.PollingInterval;

                break;
            case "username301":
                globalTenantConfig.ImportService301.NetworkUser.Username = value;
                break;
            case "password301":
                // Passwords are encrypted before storing. Blank input stores an empty string,
                // which SafeDecrypt later turns back into an empty password.
                globalTenantConfig.ImportService301.NetworkUser.Password = SafeEncrypt(value);
                break;
            case "activeImportService301":
                globalTenantConfig.ImportService301.Activated =
                    bool.TryParse(value, out bool activeImportService301)
                        ? activeImportService301
                        : globalTenantConfig.ImportService301.Activated;
                break;


            case "source21":
                globalTenantConfig.ImportService21.Source = value;
                break;
            case "includePattern21":
                globalTenantConfig.ImportService21.IncludePattern = value;
                break;
            case "target21":
                globalTenantConfig.ImportService21.Target = value;
                break;
            case "pathExe21":
                globalTenantConfig.ImportService21.PathExe = value;
                break;
            case "username21":
                globalTenantConfig.ImportService21.NetworkUser.Username = value;
                break;
            case "password21":
                globalTenantConfig.ImportService21.NetworkUser.Password = SafeEncrypt(value);
                break;
            case "pollingInterval21":
                globalTenantConfig.ImportService21.PollingInterval =
                    TimeSpan.TryParse(value, out TimeSpan pollingInterval21)
                        ? pollingInterval21
                        : globalTenantConfig.ImportService21.PollingInterval;
                break;
            case "activeImportService21":
                globalTenantConfig.ImportService21.Activated =
                    bool.TryParse(value, out bool activatedImportService21)
                        ? activatedImportService21
                        : globalTenantConfig.ImportService21.Activated;
                break;
        }

        // Save also runs when parsing fell back to the old value. Exceptions from Save are not
        // caught in this action.
        Configuration.Save();
        return true;
    }

    /// <summary>
    /// Inserts or updates the transfer-directory option row in the tenant's database.
    /// </summary>
    [HttpPost]
    public async Task<bool> SaveLeDocumentPath(string value)
    {
        var currentTenant = HttpContext.Session.GetString("Tenant");
        // This check sits outside the try block, so a missing tenant throws instead of returning
        // false.
        ArgumentNullException.ThrowIfNull(currentTenant, nameof(currentTenant));
        var connection = ConfigManager.GetConnection(currentTenant!);

        try
        {
            Expression<Func<tEvraraOptionen, bool>> predicate = o => o.OptionsKey.Trim() == "DOCUMENT_SETTINGS_ELVERIA_TRANSFER_DIRECTORY";
            // A missing connection throws inside the try block, so it is logged and reported as
            // false.
            ArgumentNullException.ThrowIfNull(connection, nameof(connection));

            Database.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);

            var configurationProperty = await Database.tEvraraOptionen.FirstOrDefaultAsync(predicate);
            // If no row exists yet, a new one is added with the untrimmed key. Otherwise the
            // existing row's value is replaced.
            if (configurationProperty is null)
            {
                configurationProperty = new tEvraraOptionen
                {
                    OptionsKey = "DOCUMENT_SETTINGS_ELVERIA_TRANSFER_DIRECTORY",
                    Value = value
                };
                await Database.tEvraraOptionen.AddAsync(configurationProperty);
            }
            else
            {
                configurationProperty.Value = value;
                Database.tEvraraOptionen.Update(configurationProperty);
            }

            // Both the insert and the update are only tracked by the context until this call
            // writes them.
            await Database.SaveChangesAsync();
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving 'DOCUMENT_SETTINGS_ELVERIA_TRANSFER_DIRECTORY' ");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets the per-tenant common storage path. An empty session tenant or an unknown tenant
    /// returns false without saving.
    /// </summary>
    [HttpPost]
    public bool SaveCommonStoragePath(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            // IsNullOrEmpty treats an empty tenant name like a missing one, unlike the null-only
            // checks in Index and GetHospitalIkList.
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            var globalTenantConfig = Configuration.GetGlobalTenantConfig(currentTenant, Logger);
            if (globalTenantConfig is null)
            {
                return false;
            }

            globalTenantConfig.CommonStoragePath = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    /// <summary>
    /// This action and the following Save actions up to SavePollingInterval change global worker
    /// settings. The tenant check only gates access, and the value is not stored per tenant.
    /// </summary>
    [HttpPost]
    public bool SaveAppPath(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            Configuration.IXROVOAppPath = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    [HttpPost]
    public bool SaveTempPath(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            Configuration.TempDirectory = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }


    [HttpPost]
    public bool SaveProxyUrl(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            Configuration.ProxyUrl = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    [HttpPost]
    public bool SaveProxyUser(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            Configuration.ProxyUser = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    [HttpPost]
    public bool SaveProxyPassword(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            // The value is stored encrypted, and LoadSettings decrypts it again. Unlike
            // SafeEncrypt, blank input is passed straight to SimpleAes.Encrypt.
            Configuration.ProxyPassword = SimpleAes.Encrypt(value);

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    [HttpPost]
    public bool SaveElveriaUrl(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            Configuration.ElveriaUrl = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    [HttpPost]
    public bool SaveElveriaAuthUrl(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            Configuration.ElveriaAuthUrl = value;

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    [HttpPost]
    public bool SaveSystemProxy(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            // Convert.ToBoolean accepts "true" or "false" in any letter case and maps null to
            // false. Other text throws FormatException, and the action returns false.
            Configuration.UseSystemProxy = Convert.ToBoolean(value);

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }


    [HttpPost]
    public bool SavePollingInterval(string value)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");
            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            // TimeSpan.Parse throws on invalid text. For example, "00:05:00" stores five minutes,
            // while "5min" returns false and nothing is saved.
            Configuration.PollingInterval = TimeSpan.Parse(value);

            Configuration.Save();
            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    /// <summary>
    /// Finds the tenant entry whose Ik matches and sets its client id. An unknown Ik makes
    /// ThrowIfNull throw; the exception is logged and the action returns false.
    /// </summary>
    [HttpPost]
    public bool SaveClientId(string value, string ik)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");

            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            var tenants = Configuration.GetTenants(currentTenant, Logger);

            if (tenants is null)
            {
                return false;
            }

            // FirstOrDefault takes the first entry with that Ik, so if two entries share one, only
            // the first is changed.
            var selectedTenant = tenants.FirstOrDefault(p => p.Ik == ik);
            ArgumentNullException.ThrowIfNull(selectedTenant, nameof(selectedTenant));
            selectedTenant.ElveriaClientId = value;

            Configuration.Save();

            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    /// <summary>
    /// Uses the same lookup and failure handling as SaveClientId, but writes the client secret.
    /// </summary>
    [HttpPost]
    public bool SaveClientSecret(string value, string ik)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");

            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            var tenants = Configuration.GetTenants(currentTenant, Logger);

            if (tenants is null)
            {
                return false;
            }

            var selectedTenant = tenants.FirstOrDefault(p => p.Ik == ik);
            ArgumentNullException.ThrowIfNull(selectedTenant, nameof(selectedTenant));
            selectedTenant.ElveriaClientSecret = value;

            Configuration.Save();

            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    /// <summary>
    /// Uses the same lookup and failure handling as SaveClientId, but writes the upload limit.
    /// </summary>
    [HttpPost]
    public bool SaveMaxUploadSize(string value, string ik)
    {
        try
        {
            var currentTenant = HttpContext.Session.GetString("Tenant");

            if (string.IsNullOrEmpty(currentTenant))
            {
                return false;
            }

            var tenants = Configuration.GetTenants(currentTenant, Logger);

            if (tenants is null)
            {
                return false;
            }

            var selectedTenant = tenants.FirstOrDefault(p => p.Ik == ik);
            ArgumentNullException.ThrowIfNull(selectedTenant, nameof(selectedTenant));
            // The form sends mebibytes, which are stored as bytes: "10" becomes 10485760. "1.5"
            // becomes 1572864 where the current culture uses a dot as the decimal separator.
            // Non-numeric input throws, and the action returns false.
            selectedTenant.MaxUploadSize = Convert.ToInt64(ByteSize.FromMebiBytes(Convert.ToDouble(value)).Bytes);


            Configuration.Save();

            return true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "An error occurred during saving appsettings");
            return false;
        }
    }

    /// <summary>
    /// Lists the Ik of every tenant entry. A missing session tenant or tenant list yields an empty
    /// sequence rather than an error.
    /// </summary>
    [HttpGet]
    public IEnumerable<string> GetHospitalIkList()
    {
        var currentTenant = HttpContext.Session.GetString("Tenant");

        if (currentTenant is null)
        {
            yield break;
        }

        var tenants = Configuration.GetTenants(currentTenant, Logger);

        if (tenants is null)
        {
            yield break;
        }

        foreach (var tenant in tenants)
        {
            yield return tenant.Ik;
        }
    }

    /// <summary>
    /// Blank input maps to an empty string. Text that cannot be decrypted is returned unchanged, so
    /// values stored without encryption are still shown.
    /// </summary>
    private static string SafeDecrypt(string decryptText)
    {
        if (string.IsNullOrWhiteSpace(decryptText))
        {
            return String.Empty;
        }
        try
        {
            return SimpleAes.Decrypt(decryptText);
        }
        catch (Exception)
        {
            return decryptText;
        }
    }

    /// <summary>
    /// Blank input becomes an empty string instead of ciphertext, which matches how SafeDecrypt
    /// handles blank values.
    /// </summary>
    private string SafeEncrypt(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return String.Empty;
        }

        return SimpleAes.Encrypt(text);
    }
}
