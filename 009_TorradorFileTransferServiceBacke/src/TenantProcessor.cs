/*
 * Registers recurring Hangfire jobs for every configured tenant that has a database connection,
 * then returns their ids. The LE-portal search request groups are loaded from XML once per call
 * and shared by all tenants and hospitals. WorkerConfiguration is resolved from a scope that lives
 * only for the call. UploadDocuments is the method that the per-tenant upload job runs; each run
 * resolves its services from a fresh scope and builds the connection string from the tenant's
 * current connection.
 */
using System.Xml.Serialization;
using Hangfire;
using Hangfire.Server;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Backend.Processor._301;
using Torrador.FileTransfer.Service.Backend.Processor.Hangfire.Attributes;
using Torrador.FileTransfer.Service.Backend.Processor.LePortal;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.FileModels;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Licensing;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;

namespace Torrador.FileTransfer.Service.Backend.Processor;

/// <summary>
/// Registers the Backend's recurring jobs for every tenant of the settings that has a database
/// connection: the §301 import (when activated), one LE-portal import per hospital IK with portal
/// credentials and active search request group, and the upload of queued LE documents; plus the
/// refresh of the campus licence data.
/// </summary>
public class TenantProcessor
{
    /// <summary>
    /// The LE-portal search request groups (LePortalSearchRequests as XML), in the program's folder.
    /// </summary>
    public static readonly string SearchRequestsFile = Path.Combine(AppContext.BaseDirectory, "LePortalSearchRequests.xml");

    /// <summary>
    /// The job id is a fixed name, so every call of RegisterJobs updates the same daily licence job
    /// instead of adding another one.
    /// </summary>
    public const string LicenseRefreshJobId = nameof(MdmCampusLicenseService);

    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ConfigManager _configManager;
    private readonly ILogger<TenantProcessor> _logger;

    public TenantProcessor(IServiceScopeFactory scopeFactory, ConfigManager configManager, ILogger<TenantProcessor> logger)
    {
        _scopeFactory = scopeFactory;
        _configManager = configManager;
        _logger = logger;
    }

    /// <summary>
    /// For example, tenant "A" gives "UploadService_A". The same id is used to register the job and
    /// to report it, so a repeated AddOrUpdate replaces the tenant's job.
    /// </summary>
    public static string UploadJobId(string tenantName) => $"UploadService_{tenantName}";

    /// <summary>
    /// Registers (or updates) the jobs on the queue and returns their recurring job ids.
    /// </summary>
    public IList<string> RegisterJobs(string queueName)
    {
        using var scope = _scopeFactory.CreateScope();
        var configuration = scope.ServiceProvider.GetRequiredService<WorkerConfiguration>();
        var searchRequestGroups = LoadSearchRequestGroups();
        // This cron serves two purposes: it is the fallback for groups without their own
        // ExecutionInterval, and it is the schedule of every upload job.
        var pollingCron = PollingIntervalCron.FromInterval(configuration.PollingInterval);
        var jobIds = new List<string>();

        // The config file must be read before the tenant filter below so GetConnection sees its
        // current contents. A tenant without a connection gets no jobs at all, not even an upload
        // job.
        _configManager.ReadConfigFile();
        foreach (var tenant in configuration.Tenants.Where(t => _configManager.GetConnection(t.Name) is not null))
        {
            // The comparison with true also handles a missing ImportService301 section, which then
            // registers nothing.
            if (tenant.ImportService301?.Activated == true)
            {
                jobIds.Add(Import301Processor.Register(tenant.ImportService301.PollingInterval, queueName, tenant.Name));
            }

            // Jobs are registered for each active group of each hospital. For example, 2 hospitals
            // with a client id and 3 active groups give 6 LE-portal jobs, ids such as
            // "Tenant_Ik_Group".
            foreach (var hospital in tenant.Tenants.Where(h => !string.IsNullOrEmpty(h.ElveriaClientId)))
            {
                foreach (var group in searchRequestGroups.Where(g => g.IsActive))
                {
                    jobIds.Add(LePortalProcessor.Register(
                        string.IsNullOrEmpty(group.ExecutionInterval) ? pollingCron : group.ExecutionInterval,
                        tenant.Name, hospital.Ik, group.Name, group.ProgramStateKey, $"{tenant.Name}_{hospital.Ik}_{group.Name}",
                        group.LePortalSearchRequest, queueName, group.IsOneTimeExecution));
                }
            }

            var tenantName = tenant.Name;
            // At run time Hangfire replaces the null PerformContext and CancellationToken.None
            // with the job's own context and token. The tenant name is stored as a job argument.
            RecurringJob.AddOrUpdate<TenantProcessor>(UploadJobId(tenantName), queueName,
                p => p.UploadDocuments(null!, tenantName, CancellationToken.None), pollingCron,
                new RecurringJobOptions { TimeZone = TimeZoneInfo.Local });
            jobIds.Add(UploadJobId(tenantName));
        }

        // This job is registered once per call, after the tenant loop, even when no tenant
        // qualified.
        RecurringJob.AddOrUpdate<MdmCampusLicenseService>(LicenseRefreshJobId, queueName,
            s => s.UpdateLicenseInformationFromCampusManager(null), Cron.Daily(),
            new RecurringJobOptions { TimeZone = TimeZoneInfo.Local });
        jobIds.Add(LicenseRefreshJobId);

        _logger.LogInformation("Registered the jobs {JobIds} on queue '{QueueName}'", jobIds, queueName);
        return jobIds;
    }

    /// <summary>
    /// The upload job of a tenant: hands the queued LE documents to the UploadService.
    /// </summary>
    [SkipWhenPreviousJobIsRunning]
    public async Task UploadDocuments(PerformContext context, string tenantName, CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();
        var configuration = scope.ServiceProvider.GetRequiredService<WorkerConfiguration>();
        using var uploadService = scope.ServiceProvider.GetRequiredService<IUploadService>();
        var connectionString = DatabaseConnectionHelper.BuildConnectionString(_configManager.GetConnection(tenantName));
        await uploadService.Execute(context, configuration, connectionString, tenantName, _logger, cancellationToken)
            .ConfigureAwait(false);
    }

    private List<LePortalSearchRequestGroup> LoadSearchRequestGroups()
    {
        // A missing file only suppresses the LE-portal jobs. The §301, upload and licence jobs are
        // still registered.
        if (!File.Exists(SearchRequestsFile))
        {
            _logger.LogWarning("No LE-portal search requests ({File}): no LE-portal import is registered", SearchRequestsFile);
            return new List<LePortalSearchRequestGroup>();
        }

        using var stream = File.OpenRead(SearchRequestsFile);
        // If the XML yields no object or no group list, the result is an empty list rather than
        // null.
        var requests = (LePortalSearchRequests?)new XmlSerializer(typeof(LePortalSearchRequests)).Deserialize(stream);
        return requests?.LePortalSearchRequestGroups ?? new List<LePortalSearchRequestGroup>();
    }
}
