using Hangfire;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;

namespace Torrador.FileTransfer.Service.Backend.Processor;

/// <summary>
/// Base of the Backend's Hangfire jobs. Hangfire builds the job class from the host's services
/// (the constructor with the services); the parameterless constructor only serves the job
/// expressions of the Register methods.
/// </summary>
public abstract class BaseBackgroundProcessor<T> where T : BaseBackgroundProcessor<T>, new()
{
    private IXROVOAppDbContext? _dbContext;

    protected BaseBackgroundProcessor()
    {
    }

    protected BaseBackgroundProcessor(IServiceProvider serviceProvider, WorkerConfiguration? workerConfiguration,
        ConfigManager configManager, ILogger<T> logger)
    {
        ServiceProvider = serviceProvider;
        WorkerConfiguration = workerConfiguration!;
        ConfigManager = configManager;
        Logger = logger;
    }

    protected IServiceProvider ServiceProvider { get; } = null!;

    protected WorkerConfiguration WorkerConfiguration { get; } = null!;

    protected ConfigManager ConfigManager { get; } = null!;

    protected ILogger Logger { get; } = null!;

    /// <summary>
    /// The job's database context; the job points it at its tenant before the first query.
    /// </summary>
    protected IXROVOAppDbContext DbContext => _dbContext ??= new IXROVOAppDbContext();

    public abstract Task Execute(PerformContext context, string tenantName, CancellationToken cancellationToken);

    /// <summary>
    /// The recurring job id of a job of this kind, e.g. "Import301Processor_Tenant1".
    /// </summary>
    public static string BuildProcessJobId(string name) => $"{typeof(T).Name}_{name}";

    /// <summary>
    /// Registers Execute for the tenant as a recurring job on the queue: on the cron expression when
    /// one is given, else every polling interval. Returns the recurring job id.
    /// </summary>
    protected static string RegisterJob(TimeSpan pollingInterval, string tenantName, string queueName, string cronExpression)
    {
        var processJobId = BuildProcessJobId(tenantName);
        var cron = string.IsNullOrEmpty(cronExpression)
            ? PollingIntervalCron.FromInterval(pollingInterval)
            : CronInfo.ConvertFromCronExpression(cronExpression).CronExpression;
        RecurringJob.AddOrUpdate(processJobId, queueName,
            () => new T().Execute(null!, tenantName, CancellationToken.None), cron,
            new RecurringJobOptions { TimeZone = TimeZoneInfo.Local });
        return processJobId;
    }

    /// <summary>
    /// Removes the recurring job with this id (from BuildProcessJobId).
    /// </summary>
    public static void UnregisterJob(string processJobId) => RecurringJob.RemoveIfExists(processJobId);

    /// <summary>
    /// Looks up the tenant's connection and checks that its database can be reached. Returns the
    /// result and the connection string.
    /// </summary>
    protected async Task<(bool isValid, string connectionString)> ValidateDatabaseConnection(ConfigManager configManager,
        string tenantName, PerformContext? context)
    {
        var connection = configManager.GetConnection(tenantName);
        if (connection is null)
        {
            Logger.LogError(context?.BackgroundJob.Id, "No database connection configured for tenant '{TenantName}'", tenantName);
            return (false, string.Empty);
        }

        var connectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
        try
        {
            await using var db = new IXROVOAppDbContext { InstanceConnectionString = connectionString };
            if (await db.Database.CanConnectAsync().ConfigureAwait(false))
            {
                return (true, connectionString);
            }

            Logger.LogError(context?.BackgroundJob.Id, "The database of tenant '{TenantName}' cannot be reached", tenantName);
        }
        catch (Exception e)
        {
            Logger.LogError(context?.BackgroundJob.Id, e, "The database of tenant '{TenantName}' cannot be reached", tenantName);
        }

        return (false, connectionString);
    }
}
