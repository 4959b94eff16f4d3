/*
 * Wraps another IXROVOAppDbContext factory and points each context it creates at the connection of
 * the currently selected tenant. The constructor reads the config file and takes the name of the
 * first connection marked as default. SetCurrentTenant replaces that name for every later
 * CreateDbContext call, and contexts that were already created keep their connection string.
 */
using System.Linq;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Common.Helper;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database;

public class MdmScopedDatabaseFactory : IDbContextFactory<IXROVOAppDbContext>
{
	private readonly IDbContextFactory<IXROVOAppDbContext> _dbContextFactory;
	private readonly ConfigManager _configManager;
	private string? _currentTenant;

	public MdmScopedDatabaseFactory(IDbContextFactory<IXROVOAppDbContext> dbContextFactory, ConfigManager configManager)
	{
		_dbContextFactory = dbContextFactory;
		_configManager = configManager;
		_configManager.ReadConfigFile();
		_currentTenant = _configManager.GetConnectionsLst().FirstOrDefault(c => c.IsDefault)?.Name;
	}

	public void SetCurrentTenant(string tenant)
	{
		_currentTenant = tenant;
	}

	public IXROVOAppDbContext CreateDbContext()
	{
		// Throws when the config has no default connection and SetCurrentTenant was never called,
		// because no tenant name is set.
		ArgumentNullException.ThrowIfNull(_currentTenant);
		var dbContext = _dbContextFactory.CreateDbContext();
		// The tenant name is looked up through ConfigManager on each call, so changing the tenant
		// takes effect with the next context.
		dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(
			_configManager.GetConnection(_currentTenant));
		return dbContext;
	}
}
