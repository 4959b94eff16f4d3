using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Views;

namespace Torrador.IXROVO.Database.Repositories;

/// <summary>
/// Reads one imported case of a tenant from the view v301Case.
/// </summary>
public class Repository_v301Case : IRepository_v301Case
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ConfigManager _configManager;

    public Repository_v301Case(IServiceScopeFactory scopeFactory, ConfigManager configManager)
    {
        _scopeFactory = scopeFactory;
        _configManager = configManager;
    }

    /// <summary>
    /// The view row with the given import case id; null when the tenant has no connection or the
    /// case is not in the view.
    /// </summary>
    public v301Case Cases(string dbTenant, int caseId)
    {
        var connection = _configManager.GetConnection(dbTenant);
        if (connection == null)
        {
            return null;
        }

        using var scope = _scopeFactory.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
        dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
        return dbContext.v301Case.AsNoTracking().FirstOrDefault(c => c.CaseIDImport == caseId);
    }
}
