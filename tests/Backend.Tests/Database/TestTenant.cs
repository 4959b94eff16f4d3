/*
 * Gives each test its own tenant: a temporary folder, a config file naming one tenant database in
 * that folder, and a schema created by TenantDatabase. The constructor must keep its order: the
 * file is written before ReadConfigFile, and the connection string exists before NewContext
 * creates the schema. Dispose removes everything, so tests leave no database behind.
 */
using Backend.Stubs.DatabaseUpdater;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;

namespace Backend.Tests.Database;

/// <summary>
/// A temporary IXROVO folder whose EVRARAMgmt.config names one tenant database in the same
/// folder, created by the database updater stand-in.
/// </summary>
public sealed class TestTenant : IDisposable
{
    public const string Name = "Tenant1";

    public TestTenant()
    {
        Folder = Directory.CreateTempSubdirectory("ixrovo-db-").FullName;
        File.WriteAllText(Path.Combine(Folder, "EVRARAMgmt.config"),
            $"<configuration><connections><connection name=\"{Name}\" server=\"{Folder}\" database=\"tenant1\" isDefault=\"true\" /></connections></configuration>");
        ConfigManager = ConfigManager.InitStatic(Folder);
        ConfigManager.ReadConfigFile();
        Connection = ConfigManager.GetConnection(Name);
        ConnectionString = DatabaseConnectionHelper.BuildConnectionString(Connection);
        using var db = NewContext();
        TenantDatabase.Create(db);
    }

    public string Folder { get; }

    public ConfigManager ConfigManager { get; }

    public Connection Connection { get; }

    public string ConnectionString { get; }

    /// <summary>
    /// Returns a new context on every call. The caller owns it and must dispose it.
    /// </summary>
    public IXROVOAppDbContext NewContext() => new() { InstanceConnectionString = ConnectionString };

    /// <summary>The database layer as the Worker registers it.</summary>
    public ServiceProvider Services()
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSingleton(ConfigManager);
        services.AddIXROVOAppDb(false);
        return services.BuildServiceProvider();
    }

    public void Dispose()
    {
        // Pooled SQLite connections keep the database file open, and an open file can block the
        // folder delete on Windows. The pools are cleared first.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, true);
    }
}
