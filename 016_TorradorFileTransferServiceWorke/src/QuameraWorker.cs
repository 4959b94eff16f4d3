/*
 * Runs a hosted polling loop: ExecuteAsync reads the WorkerConfiguration once from a scope, stops
 * early if the worker is disabled or the configuration is invalid, then repeatedly waits on
 * ExitEvent until NextExecution and runs one round over all tenant connections. LoadConfiguration
 * is shared by startup and ConfigurationReloaded; it validates the settings, applies a
 * process-wide HTTP proxy, resets NextExecution and creates the config manager the loop re-reads
 * each round. ConfigurationReloaded also raises ConfigChanged, which the loop checks after each
 * wait to restart its inner loop. Each tenant round checks its QUAMERA login, creates its
 * Downloaded and Uploading folders and then runs the QUAMERA service.
 */
using Hangfire.Server;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.QUAMERA.Lib;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Service;
using Torrador.IXROVO.Common.Service.Interfaces;
using Serilog;
using System.Net;

namespace Torrador.FileTransfer.Service.Worker
{
    /// <summary>
    /// Polls every tenant database on an interval, checks that the tenant's QUAMERA login is accepted,
    /// prepares its folders and runs the exchange job, with tenants processed in parallel.
    /// </summary>
    public class QuameraWorker : BaseWorker
    {
        /// <summary>
        /// Created by LoadConfiguration and re-read at the start of every round to get the current
        /// tenant connection list.
        /// </summary>
        private ConfigManager _ixrovoConfigManager;
        /// <summary>
        /// Replaced on every configuration reload, so rounds started afterwards use the new values.
        /// </summary>
        private WorkerConfiguration _config;

        /// <summary>
        /// Set by LoadConfiguration; while false, timed-out waits skip the round without touching
        /// any tenant.
        /// </summary>
        private bool HasValidConfiguration { get; set; }
        /// <summary>
        /// Static, so only the first QuameraWorker instance in the process gets the shortened first
        /// wait.
        /// </summary>
        private static bool IsFirstRun { get; set; } = true;

        /// <summary>
        /// Next execution
        /// </summary>
        private DateTime NextExecution { get; set; }

        public QuameraWorker(
            IConfigurationMonitor configurationMonitor, IServiceProvider serviceProvider, ILogger<QuameraWorker> logger)
            : base(configurationMonitor, serviceProvider)
        {
            WorkerName = "QUAMERAWorker";
            Logger = logger;
        }

        /// <summary>
        /// ConfigChanged is raised before reloading, so the loop breaks out after its current wait
        /// finishes; the reload relies on the object being a WorkerConfiguration.
        /// </summary>
        protected override void ConfigurationReloaded(object configuration)
        {
            ConfigChanged = true;
            _config = configuration as WorkerConfiguration;
            LoadConfiguration();
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // The scope is disposed right after loading, but the resolved configuration object is
            // kept in _config for the life of the worker.
            using (IServiceScope scope = Provider.CreateScope())
            {
                _config = scope.ServiceProvider.GetRequiredService<WorkerConfiguration>();

                if (_config.DisableQUAMERAWorker)
                    return;

                if (!LoadConfiguration())
                    return;
            }

            // A cancellation during this one-second delay throws TaskCanceledException out of
            // ExecuteAsync.
            await Task.Delay(1000, stoppingToken).ConfigureAwait(false);

            while (!stoppingToken.IsCancellationRequested)
            {
                while (IsRunning)
                {
                    // The wait is the gap until NextExecution: with NextExecution at 10:05 and the
                    // time now 10:00, the wait is 5 minutes.
                    TimeSpan timeSpan = DateTime.Now.Subtract(NextExecution).Duration();
                    if (IsFirstRun)
                    {
                        DateTime now = DateTime.Now;
                        // now minus (now + 5 s) is −5 s, and Duration() makes it 5 s, so the very
                        // first round starts after five seconds instead of a full polling
                        // interval.
                        timeSpan = now.Subtract(now.Add(TimeSpan.FromSeconds(5))).Duration();
                        IsFirstRun = false;
                    }

                    Logger.LogInformation("Worker interval until next execution: {IntervalUntilNextExecution}", timeSpan);
                    // 258 is WaitHandle.WaitTimeout, returned when the time runs out; if ExitEvent
                    // is signalled, WaitAny returns 0, no round runs and the loop re-checks
                    // IsRunning.
                    if (WaitHandle.WaitAny(new WaitHandle[] { ExitEvent }, timeSpan) == 258)
                    {
                        // Breaking the inner loop restarts waiting from the NextExecution that
                        // LoadConfiguration just reset, so the new polling interval applies at
                        // once.
                        if (ConfigChanged)
                        {
                            Logger.LogInformation("Config has changed during processing. Restarting queue...");
                            ConfigChanged = false;
                            break;
                        }

                        if (stoppingToken.IsCancellationRequested)
                        {
                            Logger.LogInformation("Worker cancellation requested. Worker will stopped now...");
                            break;
                        }

                        if (!HasValidConfiguration)
                            continue;

                        // Re-reading each round picks up tenants added to or removed from the
                        // IXROVO configuration without a restart.
                        _ixrovoConfigManager.ReadConfigFile();

                        // Half the processor count, at least 1: 8 processors give 4 tenants at
                        // once, and 1 processor gives 1 because 1 / 2 is 0 in integer division.
                        await Parallel.ForEachAsync(_ixrovoConfigManager.GetConnectionsLst(),
                            new ParallelOptions()
                            {
                                CancellationToken = stoppingToken,
                                MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount / 2)
                            },
                            async (connection, cancelToken) =>
                            {
                                // Each tenant's exception is caught and logged here, so one
                                // failing tenant does not stop the others or end the round.
                                try
                                {
                                    await ExecuteTenant(connection, cancelToken).ConfigureAwait(false);
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogCritical(ex, "An error occurred during executing [{DbTenant}] tenant...",
                                        connection.Name);
                                }
                            }).ConfigureAwait(false);

                        // Set after every tenant has finished, so the polling interval counts from
                        // the end of a round, not its start.
                        NextExecution = DateTime.Now.Add(_config.PollingInterval);
                        Logger.LogInformation(
                            "All tenants are finished now! Waiting until next execution...");
                    }
                }
            }
        }

        /// <summary>
        /// Executes actual worker tenant job.
        /// </summary>
        /// <param name="stoppingToken"> The stopping token.</param>
        /// <param name="connection"> Connection details.</param>
        /// <returns>Task.</returns>
        private async Task ExecuteTenant(Connection connection, CancellationToken stoppingToken)
        {
            // An unavailable tenant is skipped without a scope being created or a log entry
            // written here.
            bool isAvailable = await IsQuameraServiceAvailable(connection.Name).ConfigureAwait(false);
            if (!isAvailable)
                return;

            string connectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
            using IServiceScope scope = Provider.CreateScope();
            using IQuameraService quameraService = scope.ServiceProvider.GetRequiredService<IQuameraService>();

            if (stoppingToken.IsCancellationRequested)
                return;

            // Each tenant gets its own folder under TempDirectory/Downloaded and
            // TempDirectory/Uploading, which keeps tenants running in parallel from sharing files;
            // CreateDirectory also builds any missing parent folders.
            string downloadedPath = Path.Combine(_config.TempDirectory, "Downloaded", connection.Name);
            if (!Directory.Exists(downloadedPath))
            {
                Logger.LogDebug("Creating directory {DownloadedPath}", downloadedPath);
                Directory.CreateDirectory(downloadedPath);
            }

            string uploadingPath = Path.Combine(_config.TempDirectory, "Uploading", connection.Name);
            if (!Directory.Exists(uploadingPath))
            {
                Logger.LogDebug("Creating directory {UploadingPath}", uploadingPath);
                Directory.CreateDirectory(uploadingPath);
            }

            await quameraService.Execute(null, _config, connectionString, connection.Name, Logger, stoppingToken)
                .ConfigureAwait(false);

            // After a cancellation the completion message is not logged.
            if (stoppingToken.IsCancellationRequested)
                return;

            Logger.LogInformation("Finished execution of [{Connection}]", connection.Name);
        }

        /// <summary>
        /// Only the first tenant config that has a QUAMERAConfig is checked. With no QUAMERA config at all,
        /// the tenant counts as available.
        /// </summary>
        private async Task<bool> IsQuameraServiceAvailable(string databaseTenant)
        {
            // Each call creates a new QuameraManager, so the login is checked again on every
            // round.
            try
            {
                foreach (var tenantConfig in _config.GetTenants(databaseTenant, Logger))
                {
                    var quameraConfig = tenantConfig.QUAMERAConfig;
                    if (quameraConfig == null)
                        continue;

                    QuameraManager quameraManager = new(quameraConfig.Url, quameraConfig.Username, quameraConfig.Password);
                    return await quameraManager.AuthenticateAsync().ConfigureAwait(false);
                }
                return true;
            }
            catch (HttpRequestException ex)
            {
                // Only connection failures are logged, and through the static Serilog logger
                // rather than Logger.
                Log.Error("Unable to connect to QUAMERA-Service. Authentication error. Message: {ExMessage}",
                    ex.Message);
                return false;
            }
            catch (Exception)
            {
                // Any other failure, including one thrown by GetTenants, counts as unavailable and
                // is not logged.
                return false;
            }
        }

        /// <summary>
        /// Returns false and leaves the proxy, NextExecution and config manager untouched when
        /// validation fails; HasValidConfiguration keeps the validation result so the polling loop
        /// can skip rounds.
        /// </summary>
        private bool LoadConfiguration()
        {
            Logger.LogDebug("Start loading configuration..");

            if (!(HasValidConfiguration = _config.IsValid(Logger)))
                return false;

            // ProxyUrl takes precedence over UseSystemProxy; when neither is set,
            // HttpClient.DefaultProxy keeps whatever value it already had.
            if (!string.IsNullOrWhiteSpace(_config.ProxyUrl))
            {
                Logger.LogInformation("Proxy is specified: {ProxyUrl}", _config.ProxyUrl);
                // HttpClient.DefaultProxy is process-wide, so it affects every HttpClient in the
                // process that uses the default proxy, not just this worker.
                HttpClient.DefaultProxy = new WebProxy(_config.ProxyUrl);
                Logger.LogInformation("Proxy is applied!");
            }
            else
            {
                if (_config.UseSystemProxy)
                {
                    var systemProxy = WebRequest.GetSystemWebProxy();
                    Logger.LogInformation("UseSystemProxy is specified!");

                    // DefaultCredentials are those of the account the process runs under.
                    systemProxy.Credentials = CredentialCache.DefaultCredentials;
                    HttpClient.DefaultProxy = systemProxy;
                    Logger.LogInformation("System proxy is applied!");
                }
            }

            Logger.LogDebug("Polling interval: {PollingInterval}", _config.PollingInterval);

            // Resetting here on each reload restarts the countdown from the reload time.
            NextExecution = DateTime.Now.Add(_config.PollingInterval);
            Logger.LogInformation("Next execution is initialized. [{NextExecution}]",
                NextExecution.ToShortTimeString());

            _ixrovoConfigManager = ConfigManager.InitStatic(_config.IXROVOAppPath);

            Logger.LogInformation("Finished loading configuration...");
            return true;
        }
    }
}
