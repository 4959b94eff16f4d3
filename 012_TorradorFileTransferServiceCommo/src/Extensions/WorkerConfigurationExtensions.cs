/*
 * Checks a loaded WorkerConfiguration for required settings, looks up per-database tenant sections
 * in it, and writes it back to disk as JSON. IsValid walks the top-level settings, then each
 * database tenant and its inner tenants. It returns false at the first hard error, while softer
 * problems are logged as warnings and checking continues. The Milezo rules are handed to
 * IsMilezoValid. The lookup methods match database tenants by exact Name through GetTenant, and
 * GetGlobalTenantConfig can append a stub tenant to the in-memory Tenants list, which a later Save
 * on the same object writes out.
 */
namespace Torrador.FileTransfer.Service.Common.Extensions;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using global::Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Licensing;
using Newtonsoft.Json;

public static class WorkerConfigurationExtensions
{
    /// <summary>
    /// Validates the configuration.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    /// <param name="logger">The logger.</param>
    /// <param name="checkLeSettings">Should Check Le specific config settings.</param>
    /// <param name="checkQuameraSettings">Should Check QUAMERA specific config settings.</param>
    public static bool IsValid(this WorkerConfiguration configuration, ILogger logger, bool checkLeSettings = true, bool checkQuameraSettings = true)
    {
        // The checks run in a fixed order and the first failing one returns, so a configuration
        // with several errors reports only the earliest. The two flags let callers skip the LE
        // credential checks and the QUAMERA checks.
        logger.LogDebug("Checking for valid configuration...");
        if (configuration == null)
        {
            logger.LogError("No valid configuration...");
            return false; // Invalid config, its empty
        }

        // Only an exact zero interval is rejected here; any other value passes this check.
        if (configuration.PollingInterval == TimeSpan.Zero)
        {
            logger.LogError("Invalid polling interval is specified. Please check your configuration!");
            return false;
        }

        if (!configuration.Tenants.Any())
        {
            logger.LogError("No Tenants are specified. Please specify!");
            return false;
        }

        // The two proxy modes exclude each other. UseSystemProxy true with a non-empty ProxyUrl
        // fails, while UseSystemProxy true with an empty ProxyUrl passes.
        if (configuration.UseSystemProxy && !string.IsNullOrEmpty(configuration.ProxyUrl))
        {
            logger.LogError("Both UseSystemProxy and ProxyUrl are specified. Please specify only one!");
            return false;
        }

        if (!string.IsNullOrEmpty(configuration.ProxyUrl))
        {
            // None of these three branches returns, so any combination of ProxyUser and
            // ProxyPassword passes validation. Both set logs a warning, exactly one set logs at
            // critical level, and neither set logs a warning.
            if ((!string.IsNullOrEmpty(configuration.ProxyUser)) && (!string.IsNullOrEmpty(configuration.ProxyPassword)))
            {
                logger.LogWarning("ProxyUrl is specified with ProxyUser and ProxyPassword!");
            }
            else if ((!string.IsNullOrEmpty(configuration.ProxyUser)) || (!string.IsNullOrEmpty(configuration.ProxyPassword)))
            {
                logger.LogCritical("ProxyUrl is specified without ProxyUser or ProxyPassword! Ignoring ProxyUser and ProxyPassword!");
            }
            else if ((string.IsNullOrEmpty(configuration.ProxyUser)) && (string.IsNullOrEmpty(configuration.ProxyPassword)))
            {
                logger.LogWarning("ProxyUrl is specified without ProxyUser and ProxyPassword!");
            }
        }

        foreach (var globalTenantConfig in configuration.Tenants)
        {
            // A blank database tenant name fails the whole configuration, even when every other
            // tenant is filled in.
            if (string.IsNullOrWhiteSpace(globalTenantConfig.Name))
            {
                logger.LogError("No database tenant is specified. Please specify!");
                return false;
            }

            // A database tenant with no inner tenants is logged but not rejected, and its
            // LE-Portal, QUAMERA and Milezo checks are skipped.
            if (!globalTenantConfig.Tenants.Any())
            {
                // GetGlobalTenantConfig passes the Hangfire background job id as this first
                // argument; here it is left empty, so no job id is attached.
                logger.LogError(string.Empty, "No tenants are specified for database tenant [{DbTenant}]. Please specify. Skipping LE-Portal/QUAMERA", globalTenantConfig.Name);
            }
            else
            {
                foreach (var config in globalTenantConfig.Tenants)
                {
                    if (checkLeSettings)
                    {
                        // Missing Elveria client credentials only produce warnings, so the loop
                        // moves on to the QUAMERA checks and the next tenant.
                        if (string.IsNullOrWhiteSpace(config.ElveriaClientSecret))
                        {
                            logger.LogWarning(string.Empty, "No ElveriaClientSecret is specified for IK {IkNumber}. Please specify!", config.Ik);
                        }

                        if (string.IsNullOrWhiteSpace(config.ElveriaClientId))
                        {
                            logger.LogWarning(string.Empty, "No ElveriaClientId is specified IK {IkNumber}. Please specify!", config.Ik);
                        }
                    }

                    if (checkQuameraSettings)
                    {
                        // A missing QUAMERA section only warns, but a present section must have url,
                        // username and password or validation fails.
                        if (config.QUAMERAConfig == null)
                        {
                            logger.LogWarning(string.Empty, "No QUAMERAConfig is specified for IK {IkNumber}. Please specify!", config.Ik);
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(config.QUAMERAConfig.Url))
                            {
                                logger.LogError(string.Empty, "No QUAMERA Service Url is specified for IK {IkNumber}. Please specify!", config.Ik);
                                return false;
                            }

                            if (string.IsNullOrWhiteSpace(config.QUAMERAConfig.Username))
                            {
                                logger.LogError(string.Empty, "No QUAMERA Service Username is specified for IK {IkNumber}. Please specify!", config.Ik);
                                return false;
                            }

                            if (string.IsNullOrWhiteSpace(config.QUAMERAConfig.Password))
                            {
                                logger.LogError(string.Empty, "No QUAMERA Service Password is specified for IK {IkNumber}. Please specify!", config.Ik);
                                return false;
                            }
                        }
                    }
                }

                // Milezo is checked only for database tenants that have at least one inner
                // tenant.
                if (!IsMilezoValid(globalTenantConfig, logger))
                {
                    return false;
                }
            }
        }

        // These global Elveria and IXROVO settings are reached only after every database tenant
        // has passed, so a tenant error hides a missing URL or path here.
        if (string.IsNullOrWhiteSpace(configuration.ElveriaAuthUrl))
        {
            logger.LogError(string.Empty, "No ElveriaAuthUrl is specified. Please specify!");
            return false;
        }

        if (string.IsNullOrWhiteSpace(configuration.ElveriaUrl))
        {
            logger.LogError(string.Empty, "No ElveriaUrl is specified. Please specify!");
            return false;
        }

        if (string.IsNullOrWhiteSpace(configuration.IXROVOAppPath))
        {
            logger.LogError(string.Empty, "No IXROVOAppPath is specified. Please specify!");
            return false;
        }

        // Besides being non-blank, the path must also satisfy PathHelper.IsValidPath.
        if (!PathHelper.IsValidPath(configuration.IXROVOAppPath))
        {
            logger.LogError(string.Empty, "The specified IXROVOAppPath is not valid. Please check!");
            return false;
        }

        logger.LogInformation(string.Empty, "Configuration is valid!");

        // Valid config, all variables are filled with valid values
        return true;
    }

    /// <summary>
    /// Only tenants with UseMilezoForFibu exactly true are checked; false and null both pass. When
    /// enabled, a FIBU license, an Milezo section and non-empty import and export paths are all
    /// required.
    /// </summary>
    private static bool IsMilezoValid(GlobalTenantConfig config, ILogger logger)
    {
        if (config.UseMilezoForFibu != true)
        {
            return true;
        }

        // The license is checked before the Milezo section, so an unlicensed installation fails
        // even when ImportPath and ExportPath are filled in.
        if (!LicenseManager.Instance.FIBULicensed)
        {
            logger.LogError("FIBU is not licensed. Please check your license!");
            return false;
        }

        if (config.Milezo == null)
        {
            logger.LogError("No Milezo configuration is specified. Please specify or set UseMilezoForFibu to false!");
            return false;
        }

        // IsNullOrEmpty is used here rather than IsNullOrWhiteSpace, so a path made only of spaces
        // passes.
        if (string.IsNullOrEmpty(config.Milezo.ImportPath))
        {
            logger.LogError("No Milezo ImportPath is specified. Please specify or set UseMilezoForFibu to false!");
            return false;
        }

        if (string.IsNullOrEmpty(config.Milezo.ExportPath))
        {
            logger.LogError("No Milezo ExportPath is specified. Please specify or set UseMilezoForFibu to false!");
            return false;
        }

        return true;
    }

    public static IList<TenantConfig> GetTenants(this WorkerConfiguration configuration, string databaseTenant, ILogger? logger)
    {
        // A null Tenants list throws ArgumentNullException. A database tenant that is not found
        // only logs and returns a new empty list, so callers can iterate the result without a null
        // check. The logger may be null.
        ArgumentNullException.ThrowIfNull(configuration.Tenants, nameof(configuration.Tenants));

        var tenant = GetTenant(configuration, databaseTenant);
        if (tenant != null)
        {
            // This is the list object held by the tenant itself, so changes the caller makes to it
            // show up in the configuration.
            return tenant.Tenants;
        }

        logger?.LogError(string.Empty, "Unable to get tenants for database tenant [{DbTenant}]. Please check your config!", databaseTenant);
        return Enumerable.Empty<TenantConfig>().ToList();
    }

    public static GlobalTenantConfig GetGlobalTenantConfig(this WorkerConfiguration configuration, string databaseTenant, ILogger logger, PerformContext context = null)
    {
        // For example, with Tenants empty and databaseTenant "A", a stub named "A" with an empty
        // storage path and Milezo disabled is appended and returned, and a later call finds it
        // through GetTenant. With Tenants non-empty and no "A", the method logs and returns null
        // instead.
        if (!configuration.Tenants.Any())
        {
            // This means the database tenant has been removed or the config does not contain any configurations.
            var tenant = CreateEmptyGlobalTenantConfig(databaseTenant);
            configuration.Tenants.Add(tenant);
            return tenant;
        }

        var globalConfig = GetTenant(configuration, databaseTenant);
        if (globalConfig != null)
        {
            return globalConfig;
        }

        logger.LogError(context?.BackgroundJob.Id, "Unable to get global tenant config for [{DbTenant}]. Please check your config!", databaseTenant);
        return null;
    }

    public static void Save(this WorkerConfiguration config)
    {
        // DefaultValueHandling and NullValueHandling set to Ignore leave out properties that are
        // null or equal to their type default. ReferenceLoopHandling set to Ignore skips
        // properties that would loop back to an object already being written.
        string json = JsonConvert.SerializeObject(config, new JsonSerializerSettings()
        {
            Formatting = Formatting.Indented,
            DefaultValueHandling = DefaultValueHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            PreserveReferencesHandling = PreserveReferencesHandling.None
        });

        // The whole appsettings.Production.json in the application base directory is overwritten.
        // Settings that have no property on WorkerConfiguration are not written back.
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.Production.json"), json);
    }

    public static GlobalTenantConfig GetTenant(this WorkerConfiguration config, string name)
    {
        // Names are compared with case-sensitive ordinal string equality. If two entries share a
        // name the first one wins, and no match yields null.
        return config.Tenants.FirstOrDefault(c => c.Name == name);
    }

    private static GlobalTenantConfig CreateEmptyGlobalTenantConfig(string tenantName)
    {
        // Only Name carries the requested value; Tenants is not assigned here, and the services
        // and Milezo section are explicitly null.
        return new GlobalTenantConfig
        {
            Name = tenantName,
            CommonStoragePath = string.Empty,
            ImportService301 = null,
            ImportService21 = null,
            UseMilezoForFibu = false,
            Milezo = null
        };
    }
}
