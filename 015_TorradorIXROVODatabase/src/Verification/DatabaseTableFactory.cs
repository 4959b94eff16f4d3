using System.Data;
using System.Data.Common;
using EntityFramework.Verify;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database.Verification;

/// <summary>
/// The database side of the schema check: the tables and columns of the database a context is
/// connected to. The tenant databases run on the SQLite stand-in of SQL Server, so the catalog is
/// read through SQLite's table_info; a column's type is reported as declared, followed by NULL or
/// NOT NULL.
/// </summary>
public class DatabaseTableFactory : ITableFactory
{
    private readonly DbConnection _connection;

    public DatabaseTableFactory(IXROVOAppDbContext dbContext)
    {
        _connection = dbContext.Database.GetDbConnection();
    }

    public string ConnectionString => _connection.ConnectionString;

    public IEnumerable<TableModel> GetTables()
    {
        var names = new List<string>();
        Read("SELECT name FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite_%' ORDER BY name", null, r => names.Add(r.GetString(0)));
        return names.Select(name =>
        {
            var table = new TableModel { Name = name, Database = _connection.Database };
            table.Columns = GetTableColumns(table).ToList();
            return table;
        }).ToList();
    }

    /// <summary>
    /// The table's columns when its name matches the entity name (ignoring case, or as a prefix of
    /// it with at most tolerance characters more); otherwise none.
    /// </summary>
    public IEnumerable<SqlColumnInfo> GetMatchingTableColumns(TableModel table, string entityName, int tolerance)
    {
        var matches = string.Equals(entityName, table.Name, StringComparison.InvariantCultureIgnoreCase)
                      || (entityName.StartsWith(table.Name) && entityName.Length - table.Name.Length <= tolerance);
        return matches ? GetTableColumns(table) : Enumerable.Empty<SqlColumnInfo>();
    }

    public IEnumerable<SqlColumnInfo> GetTableColumns(TableModel table)
    {
        var columns = new List<SqlColumnInfo>();
        Read("SELECT cid, name, type, \"notnull\", dflt_value FROM pragma_table_info(@table) ORDER BY cid", table.Name, r => columns.Add(new SqlColumnInfo(
            r.GetString(1),
            r.IsDBNull(4) ? null : r.GetString(4),
            (r.GetString(2) + (r.GetInt64(3) == 1 ? " NOT NULL" : " NULL")).Trim().ToUpperInvariant(),
            r.GetInt32(0))));
        return columns;
    }

    private void Read(string sql, string table, Action<DbDataReader> row)
    {
        var close = _connection.State != ConnectionState.Open;
        if (close)
        {
            _connection.Open();
        }

        try
        {
            using var command = _connection.CreateCommand();
            command.CommandText = sql;
            if (table != null)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@table";
                parameter.Value = table;
                command.Parameters.Add(parameter);
            }

            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                row(reader);
            }
        }
        finally
        {
            if (close)
            {
                _connection.Close();
            }
        }
    }
}
