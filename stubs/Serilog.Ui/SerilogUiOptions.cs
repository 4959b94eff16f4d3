// Stand-in for the Serilog.Ui packages (Serilog.Ui.Web, Serilog.Ui.MsSqlServerProvider; not served
// here): the options that AddSerilogUi and UseSerilogUi take. Each UseSqlServer call adds one log
// table to show; the stand-in reads it from the SQLite file that stubs/SqlServer maps the SQL
// Server connection string to.
using Backend.Stubs.SqlServer;

namespace Serilog.Ui.Web
{
    /// <summary>
    /// One log table: "schema.table" in the SQLite file of the connection string.
    /// </summary>
    public class LogTableSource
    {
        public LogTableSource(string connectionString, string tableName, string schemaName)
        {
            ConnectionString = connectionString;
            TableName = tableName;
            SchemaName = schemaName;
        }

        public string ConnectionString { get; }

        public string TableName { get; }

        public string SchemaName { get; }

        public string FullTableName => string.IsNullOrEmpty(SchemaName) ? TableName : SchemaName + "." + TableName;

        public string DatabaseFile => SqlServerConnectionString.ToDatabaseFile(ConnectionString);

        public string Key => DatabaseFile + "|" + FullTableName;
    }

    public class SerilogUiOptionsBuilder
    {
        public IList<LogTableSource> Sources { get; } = new List<LogTableSource>();
    }

    public class UiOptions
    {
        /// <summary>
        /// The path under which the page answers, "serilog-ui" unless set.
        /// </summary>
        public string RoutePrefix { get; set; } = "serilog-ui";
    }
}

namespace Serilog.Ui.MsSqlServerProvider
{
    using Serilog.Ui.Web;

    public static class SerilogUiOptionBuilderExtensions
    {
        public static SerilogUiOptionsBuilder UseSqlServer(this SerilogUiOptionsBuilder optionsBuilder, string connectionString,
            string tableName, string schemaName = "dbo")
        {
            optionsBuilder.Sources.Add(new LogTableSource(connectionString, tableName, schemaName));
            return optionsBuilder;
        }
    }
}
