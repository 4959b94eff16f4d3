// Stand-in for the outside database updater tool: creates every tenant database that the IXROVO
// configuration (EVRARAMgmt.config in the IXROVO folder) names, on the SQL Server stand-in.
// Usage: Backend.Stubs.DatabaseUpdater <IXROVO folder>
using Backend.Stubs.DatabaseUpdater;
using Backend.Stubs.SqlServer;
using Serilog;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;

if (args.Length != 1)
{
    Console.Error.WriteLine("Usage: Backend.Stubs.DatabaseUpdater <IXROVO folder with EVRARAMgmt.config>");
    return 1;
}

Log.Logger = new LoggerConfiguration().WriteTo.Console().CreateLogger();
var configManager = ConfigManager.InitStatic(Path.GetFullPath(args[0]));
configManager.ReadConfigFile();

var exitCode = 0;
foreach (var connection in configManager.GetConnectionsLst())
{
    var connectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
    var file = SqlServerConnectionString.ToDatabaseFile(connectionString);
    Directory.CreateDirectory(Path.GetDirectoryName(file));

    using var dbContext = new IXROVOAppDbContext { InstanceConnectionString = connectionString };
    var views = TenantDatabase.Create(dbContext);
    var isValid = dbContext.EnsureDatabaseIsValid(Log.Logger);
    Console.WriteLine($"{connection.Name}: {file} ({views.Count} views created as tables) {(isValid ? "valid" : "NOT valid")}");
    if (!isValid)
    {
        exitCode = 2;
    }
}

return exitCode;
