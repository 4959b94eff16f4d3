/*
 * Initialises ConfigManager from the IXROVO folder shipped in the repository and reads its config
 * file. It checks that the file's single connection is the default, the actual connection and the
 * "tenant1" connection, and that this connection resolves to data/Tenant1.db under the current
 * directory.
 */
using Backend.Stubs.SqlServer;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;

namespace Backend.Tests.Foundation;

public class ConfigManagerTests
{
    [Fact]
    public void ReadsTheShippedIxrovoConfigAndPointsTheTenantAtItsSqliteFile()
    {
        // The shipped folder is found from the repository root, not from the test output folder.
        var ixrovoPath = Path.Combine(TempFolder.RepositoryRoot(), "016_TorradorFileTransferServiceWorke", "IXROVO");

        var configManager = ConfigManager.InitStatic(ixrovoPath);
        configManager.ReadConfigFile();

        var connection = Assert.Single(configManager.GetConnectionsLst());
        Assert.Same(connection, configManager.DefaultConnection);
        Assert.Same(connection, configManager.ActualConnection);
        Assert.Same(connection, configManager.GetConnection("tenant1"));
        Assert.Null(configManager.GetConnection("Unknown"));
        // Converts the built connection string back into the SQLite file path.
        Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "data", "Tenant1.db"),
            SqlServerConnectionString.ToDatabaseFile(connection.BuildConnectionString()));
    }

}
