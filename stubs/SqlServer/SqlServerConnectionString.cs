// Stand-in for SQL Server (see README, stubs/SqlServer): turns a SQL Server connection string into
// the SQLite one this machine uses. "Server=<folder>;Database=<name>" means the file
// <folder>/<name>.db; a relative folder is taken from the current directory.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Backend.Stubs.SqlServer;

public static class SqlServerConnectionString
{
    private static readonly string[] ServerKeys = { "Server", "Data Source", "Address", "Addr", "Network Address" };
    private static readonly string[] DatabaseKeys = { "Database", "Initial Catalog" };

    /// <summary>
    /// The path of the SQLite file that a SQL Server connection string names.
    /// </summary>
    public static string ToDatabaseFile(string sqlServerConnectionString)
    {
        var builder = new DbConnectionStringBuilder { ConnectionString = sqlServerConnectionString ?? string.Empty };
        var server = Find(builder, ServerKeys) ?? ".";
        var database = Find(builder, DatabaseKeys);

        var path = string.IsNullOrEmpty(database) ? server : Path.Combine(server, database + ".db");
        return Path.GetFullPath(path);
    }

    /// <summary>
    /// The SQLite connection string for a SQL Server connection string.
    /// </summary>
    public static string ToSqlite(string sqlServerConnectionString)
    {
        var builder = new SqliteConnectionStringBuilder
        {
            DataSource = ToDatabaseFile(sqlServerConnectionString),
            DefaultTimeout = 30,
        };
        return builder.ToString();
    }

    private static string? Find(DbConnectionStringBuilder builder, string[] keys)
    {
        foreach (var key in keys)
        {
            if (builder.TryGetValue(key, out var value) && value is string text && !string.IsNullOrWhiteSpace(text))
            {
                return text.Trim();
            }
        }

        return null;
    }
}
