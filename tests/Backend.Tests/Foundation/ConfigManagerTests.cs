using Backend.Stubs.SqlServer;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Security.Encryption;

namespace Backend.Tests.Foundation;

public class ConfigManagerTests
{
    [Fact]
    public void ReadsTheShippedIxrovoConfigAndPointsTheTenantAtItsSqliteFile()
    {
        var ixrovoPath = Path.Combine(TempFolder.RepositoryRoot(), "016_TorradorFileTransferServiceWorke", "IXROVO");

        var configManager = ConfigManager.InitStatic(ixrovoPath);
        configManager.ReadConfigFile();

        var connection = Assert.Single(configManager.GetConnectionsLst());
        Assert.Same(connection, configManager.DefaultConnection);
        Assert.Same(connection, configManager.ActualConnection);
        Assert.Same(connection, configManager.GetConnection("tenant1"));
        Assert.Null(configManager.GetConnection("Unknown"));
        Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "data", "Tenant1.db"),
            SqlServerConnectionString.ToDatabaseFile(connection.BuildConnectionString()));
    }

    [Fact]
    public void ConnectionWithUserSignsInWithTheDecryptedPassword()
    {
        using var folder = new TempFolder();
        File.WriteAllText(folder.Combine(ConfigManager.ConfigFileName),
            $"<connections><connection name=\"A\" server=\"db\" database=\"A\" /><connection name=\"B\" server=\"db\" database=\"B\" user=\"sa\" password=\"{SimpleAes.Encrypt("s3cret;x")}\" isDefault=\"true\" /></connections>");

        var configManager = ConfigManager.InitStatic(folder.Path);
        configManager.ReadConfigFile();

        Assert.Equal("B", configManager.DefaultConnection.Name);
        var withUser = configManager.GetConnection("B").BuildConnectionString();
        Assert.Contains("User Id=sa", withUser);
        Assert.Contains("Password=\"s3cret;x\"", withUser);
        Assert.Contains("Integrated Security=True", configManager.GetConnection("A").BuildConnectionString());
    }
}
