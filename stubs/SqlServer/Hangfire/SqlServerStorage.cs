// Stand-in for Hangfire.SqlServer (SQL Server cannot run here): UseSqlServerStorage hands the
// storage on to Hangfire.Storage.SQLite. The connection string "Server=<folder>;Database=<name>"
// gives the file <folder>/<name>.Hangfire.db beside the tenant's database file, so the Worker
// and the Backend, which both take the default (or first) tenant connection, share one storage.
using Backend.Stubs.SqlServer;
using Hangfire.Storage.SQLite;

namespace Hangfire.SqlServer
{
    /// <summary>
    /// The SQL Server options the callers set. Hangfire.Storage.SQLite takes the poll interval and the
    /// invisibility timeout; it always prepares its tables and has no schemas, batches, isolation
    /// levels or global locks to set, so those values are kept but not used.
    /// </summary>
    public class SqlServerStorageOptions
    {
        public bool PrepareSchemaIfNecessary { get; set; } = true;
        public string SchemaName { get; set; } = "HangFire";
        public TimeSpan QueuePollInterval { get; set; } = TimeSpan.Zero;
        public TimeSpan? CommandBatchMaxTimeout { get; set; }
        public TimeSpan? SlidingInvisibilityTimeout { get; set; }
        public bool UseRecommendedIsolationLevel { get; set; }
        public bool DisableGlobalLocks { get; set; }
    }

    public static class SqlServerStorageExtensions
    {
        public static IGlobalConfiguration<SQLiteStorage> UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString)
            => configuration.UseSqlServerStorage(nameOrConnectionString, new SqlServerStorageOptions());

        public static IGlobalConfiguration<SQLiteStorage> UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString, SqlServerStorageOptions options)
        {
            var storageOptions = new SQLiteStorageOptions
            {
                // Zero asks SQL Server to fetch without a fixed wait; the SQLite queue needs a
                // positive interval, so one second stands for it.
                QueuePollInterval = options.QueuePollInterval > TimeSpan.Zero ? options.QueuePollInterval : TimeSpan.FromSeconds(1)
            };
            if (options.SlidingInvisibilityTimeout is { } invisibilityTimeout)
            {
                storageOptions.InvisibilityTimeout = invisibilityTimeout;
            }
            var databaseFile = SqlServerConnectionString.ToDatabaseFile(nameOrConnectionString);
            Directory.CreateDirectory(Path.GetDirectoryName(databaseFile)!);
            return configuration.UseSQLiteStorage(Path.ChangeExtension(databaseFile, ".Hangfire.db"), storageOptions);
        }
    }
}

