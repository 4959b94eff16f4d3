/*
 * Looks up a health insurer's IK and name for one database tenant, keeping a separate in-memory
 * cache for each tenant name read from the configuration. HealthInsurances consults that tenant's
 * cache. On a miss, LoadInsurances opens a fresh DI scope, points a context at the tenant's
 * connection string and searches the insurer table.
 */
using CacheManager.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Models;
using Serilog;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Repositories;

public class RepositoryHealthInsurance : IRepositoryHealthInsurance
{
    private readonly ConfigManager _configManager;

    private readonly IServiceScopeFactory _scopeFactory;

    private readonly IDictionary<string, ICacheManager<HealthInsurance>> _tenantCacheManagers;

    public RepositoryHealthInsurance(IServiceScopeFactory scopeFactory, ConfigManager configManager)
    {
        _scopeFactory = scopeFactory;
        _configManager = configManager;
        _tenantCacheManagers = new Dictionary<string, ICacheManager<HealthInsurance>>();

        configManager.ReadConfigFile();

        var tenants = configManager.GetConnectionsLst().Select(a => a.Name);

        // Dictionary.Add throws on a repeated tenant name, failing construction; entries expire
        // one minute after being added, whether read or not.
        foreach (var t in tenants)
            _tenantCacheManagers.Add(t, CacheFactory.Build<HealthInsurance>(p => p
                .WithMicrosoftMemoryCacheHandle()
                .WithExpiration(ExpirationMode.Absolute, TimeSpan.FromMinutes(1))));
    }

    public HealthInsurance? HealthInsurances(string dbTenant, string healthInsuranceIk)
    {
        if (!_tenantCacheManagers.TryGetValue(dbTenant, out var cache))
            return null;

        // When the loader returns null, no item is stored and TryGetOrAdd reports false, so an
        // unknown IK is not cached and hits the database on each call.
        if (!cache.TryGetOrAdd(healthInsuranceIk, _ =>
            {
                var healthInsurance = LoadInsurances(dbTenant, healthInsuranceIk);
                return healthInsurance != null ? new CacheItem<HealthInsurance>(healthInsuranceIk, healthInsurance) : null;
            }, out var healthInsuranceItem))
            return null;

        return healthInsuranceItem?.Value;
    }


    private IXROVOAppDbContext? InitializeDatabaseConnection(IServiceScope scope, string dbTenant)
    {
        var connection = _configManager.GetConnection(dbTenant);

        if (connection == null)
            return null;

        var dbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
        dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
        return dbContext;
    }

    private HealthInsurance? LoadInsurances(string dbTenant, string healthInsuranceIk)
    {        
        try
        {
            using var scope = _scopeFactory.CreateScope();
            // If the tenant has no connection, this is null, the member access below throws, and
            // the catch turns that into a logged null result.
            using var dbContext = InitializeDatabaseConnection(scope, dbTenant);

            // AsEnumerable reads every row into memory before filtering; the grouping and
            // flattening keep all rows, so the match is the first row read with that IK.
            return dbContext!.tEvraraHealthInsurance
                .AsEnumerable()
                .GroupBy(a => a.IK)
                .SelectMany(a => a.Select(o => new HealthInsurance
                {
                    IK = o.IK,
                    Name = o.Name,
                }))
                .FirstOrDefault(a => a.IK == healthInsuranceIk);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Unable to get HealthInsurance");
        }

        return null;
    }
}
