// Stand-in for the outside database updater tool: creates the schema of a tenant database from
// the IXROVOAppDbContext model on the SQL Server stand-in (SQLite).
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage;
using Torrador.IXROVO.Database;

namespace Backend.Stubs.DatabaseUpdater;

public static class TenantDatabase
{
    /// <summary>
    /// Creates the tables of the model in the context's database, and a table of its columns for
    /// each view the model maps (the views' SQL is not in the code). Returns the names of the
    /// views created as tables.
    /// </summary>
    public static IReadOnlyList<string> Create(IXROVOAppDbContext dbContext)
    {
        dbContext.Database.EnsureCreated();

        var sql = dbContext.GetService<ISqlGenerationHelper>();
        var existing = dbContext.Database
            .SqlQueryRaw<string>("SELECT name AS \"Value\" FROM sqlite_master WHERE type IN ('table', 'view')")
            .ToList();
        var created = new List<string>();

        foreach (var entityType in dbContext.Model.GetEntityTypes().Where(e => e.GetTableName() == null && e.GetViewName() != null))
        {
            var viewName = entityType.GetViewName();
            if (existing.Contains(viewName, StringComparer.OrdinalIgnoreCase) || created.Contains(viewName))
            {
                continue;
            }

            var view = StoreObjectIdentifier.View(viewName, entityType.GetViewSchema());
            var columns = entityType.GetProperties()
                .Select(p => $"{sql.DelimitIdentifier(p.GetColumnName(view))} {p.GetRelationalTypeMapping().StoreType}{(p.IsColumnNullable(view) ? " NULL" : " NOT NULL")}");
            dbContext.Database.ExecuteSqlRaw($"CREATE TABLE {sql.DelimitIdentifier(viewName)} ({string.Join(", ", columns)})");
            created.Add(viewName);
        }

        return created;
    }
}
