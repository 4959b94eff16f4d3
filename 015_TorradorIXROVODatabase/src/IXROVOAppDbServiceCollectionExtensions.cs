using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Identity;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Repositories;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database;

/// <summary>
/// Registrations of the IXROVO database layer. The context gets its tenant database by its
/// InstanceConnectionString (see OnConfiguring); the ConfigManager of the IXROVO configuration
/// must be registered by the program.
/// </summary>
public static class IXROVOAppDbServiceCollectionExtensions
{
    /// <summary>
    /// Registers IXROVOAppDbContext (scoped) with its IDbContextFactory, MdmScopedDatabaseFactory
    /// and the repositories. With preloadRepositories the KAIN/INKA and analysis repositories fill
    /// their caches for every tenant when they are first resolved; with checkSchema every tenant
    /// database is checked (EnsureDatabaseIsValid) when the host starts.
    /// </summary>
    public static IServiceCollection AddIXROVOAppDb(this IServiceCollection services, bool preloadRepositories, bool detailedErrors = false, bool sensitiveDataLogging = false, bool checkSchema = false)
    {
        services.AddDbContextFactory<IXROVOAppDbContext>(options => options
            .EnableDetailedErrors(detailedErrors)
            .EnableSensitiveDataLogging(sensitiveDataLogging));
        services.AddScoped<MdmScopedDatabaseFactory>();

        services.AddSingleton<IRepositoryHealthInsurance, RepositoryHealthInsurance>();
        services.AddSingleton<IRepository_v301Case, Repository_v301Case>();
        services.AddSingleton<IRepositoryKAIN_INKA>(sp => new RepositoryKAIN_INKA(
            sp.GetRequiredService<IServiceScopeFactory>(),
            sp.GetRequiredService<IRepositoryHealthInsurance>(),
            sp.GetRequiredService<IRepository_v301Case>(),
            sp.GetRequiredService<ConfigManager>(),
            preloadRepositories,
            sp.GetRequiredService<ILogger<RepositoryKAIN_INKA>>()));
        services.AddSingleton<IRepositoryAnalysis>(sp => new RepositoryAnalysis(
            sp.GetRequiredService<IServiceScopeFactory>(),
            sp.GetRequiredService<ConfigManager>(),
            preloadRepositories,
            sp.GetRequiredService<ILogger<RepositoryAnalysis>>()));
        services.AddScoped<IRepository301Cases, Repository301Cases>();
        services.AddScoped<IRepositoryComplaints, RepositoryComplaints>();

        if (checkSchema)
        {
            services.AddHostedService<DatabaseSchemaCheck>();
        }

        return services;
    }

    /// <summary>
    /// Registers ASP.NET Core Identity with tEvraraUser as user and tEvraraUserRole as role, stored
    /// in the tenant database chosen at sign-in.
    /// </summary>
    public static IServiceCollection AddIXROVOAppDbIdentity(this IServiceCollection services)
    {
        services.AddHttpContextAccessor();
        // The managers only: the host adds its own sign-in cookie (the Worker's Startup adds the
        // Identity.Application scheme itself).
        services.AddIdentityCore<tEvraraUser>()
            .AddRoles<tEvraraUserRole>()
            .AddSignInManager()
            .AddUserStore<IXROVOUserStore>()
            .AddRoleStore<IXROVORoleStore>();
        return services;
    }

    /// <summary>
    /// Checks every tenant database when the host starts; an invalid one stops the start.
    /// </summary>
    private sealed class DatabaseSchemaCheck(IServiceScopeFactory scopeFactory, ConfigManager configManager) : IHostedService
    {
        public Task StartAsync(CancellationToken cancellationToken)
        {
            configManager.ReadConfigFile();
            foreach (var connection in configManager.GetConnectionsLst())
            {
                using var scope = scopeFactory.CreateScope();
                var dbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
                dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                if (!dbContext.EnsureDatabaseIsValid(Serilog.Log.Logger))
                {
                    throw new InvalidOperationException($"The database schema of tenant '{connection.Name}' is not valid; run the database updater.");
                }
            }

            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
    }
}
