/*
 * Contract for reading database tables and their columns, including columns matched to an entity
 * name within a tolerance.
 */
namespace EntityFramework.Verify;
public interface ITableFactory
{
    string ConnectionString { get; }
    IEnumerable<TableModel> GetTables();
    IEnumerable<SqlColumnInfo> GetMatchingTableColumns(TableModel table, string entityName, int tolerance);
    IEnumerable<SqlColumnInfo> GetTableColumns(TableModel table);
}
