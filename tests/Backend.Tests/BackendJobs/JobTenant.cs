/*
 * Builds one test tenant with Worker settings for it, plus a service provider holding what the
 * Backend's jobs need, so a test can create a job as Hangfire would and run it directly. The
 * object is also the logging provider and its own logger, keeping each line of Information and
 * above in Lines. Dispose ends the services and then the tenant.
 */
using System.Collections.Concurrent;
using Backend.Tests.Database;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Backend.Processor;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Common.ScopedServices;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.IXROVO.Database;

namespace Backend.Tests.BackendJobs;

/// <summary>
/// A test tenant database with Worker settings for it and the services the Backend's Startup
/// registers for its jobs; the lines the jobs log are kept in Lines.
/// </summary>
internal sealed class JobTenant : IDisposable, ILoggerProvider, ILogger
{
    public const string Ik = "260100023";

    public JobTenant(string? elveriaUrl = null, string elveriaClientId = "kh-260100023")
    {
        // With no Elveria base the URLs are only the paths, since null + "/api" gives "/api"; with
        // a base b they become b/api and b/auth/token.
        Configuration = new WorkerConfiguration
        {
            IXROVOAppPath = Tenant.Folder, TempDirectory = Path.Combine(Tenant.Folder, "temp"), RetryCount = 0,
            ElveriaUrl = elveriaUrl + "/api", ElveriaAuthUrl = elveriaUrl + "/auth/token", ElveriaVersion = "v9",
            Tenants =
            {
                new GlobalTenantConfig
                {
                    Name = TestTenant.Name,
                    Tenants = { new TenantConfig { Ik = Ik, ElveriaClientId = elveriaClientId, ElveriaClientSecret = "geheim-260100023" } }
                }
            }
        };
        var services = new ServiceCollection();
        services.AddLogging(logging => logging.AddProvider(this));
        services.AddSingleton(Tenant.ConfigManager);
        // The factory returns the same object for every scope, so changes a test makes to
        // Configuration after construction reach every job built later.
        services.AddScoped(_ => Configuration);
        services.AddIXROVOAppDb(false).AddImport301Mapper<IXROVOAppDbContext>();
        services.AddSingleton<MessageHelper301>();
        services.AddScoped<IUploadService, UploadService>();
        services.AddSingleton<TenantProcessor>();
        Services = services.BuildServiceProvider();
    }

    /// <summary>
    /// Property initializers run before the constructor body, so Tenant already exists when the
    /// configuration above reads Tenant.Folder.
    /// </summary>
    public TestTenant Tenant { get; } = new();

    public WorkerConfiguration Configuration { get; }

    public ServiceProvider Services { get; }

    public ConcurrentQueue<string> Lines { get; } = new();

    /// <summary>A job class built from the services the way Hangfire builds it for a run.</summary>
    public T Job<T>() => ActivatorUtilities.CreateInstance<T>(Services.CreateScope().ServiceProvider);

    public ILogger CreateLogger(string categoryName) => this;

    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

    public bool IsEnabled(LogLevel logLevel) => logLevel >= LogLevel.Information;

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        if (IsEnabled(logLevel))
        {
            // A line reads like "Error: <message> <exception message>", which the tests match with
            // StartsWith; without an exception it ends in a space.
            Lines.Enqueue($"{logLevel}: {formatter(state, exception)} {exception?.Message}");
        }
    }

    public void Dispose()
    {
        Services.Dispose();
        Tenant.Dispose();
    }
}
