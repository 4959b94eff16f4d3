// Stand-in for the outside database updater tool: creates the schema of a tenant database from
// the IXROVOAppDbContext model on the SQL Server stand-in (SQLite).
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage;
using Torrador.IXROVO.Database;

namespace Backend.Stubs.DatabaseUpdater;

public static class TenantDatabase
{
    /// <summary>
    /// Creates the tables of the model in the context's database when it has none yet, and a table
    /// of its columns for each view the model maps (the views' SQL is not in the code). The
    /// relationships of the model stay navigations only: no foreign key or alternate-key
    /// constraint is created, since the import tables (Pflegesaetze, TransferHistorie ...) are
    /// filled before any case refers to their rows. The database is put in WAL mode, so that, as on
    /// SQL Server, one connection can write while another still reads. Returns the names of the
    /// views created as tables.
    /// </summary>
    public static IReadOnlyList<string> Create(IXROVOAppDbContext dbContext)
    {
        var existing = ExistingTables(dbContext);
        dbContext.Database.ExecuteSqlRaw("PRAGMA journal_mode=WAL");
        if (existing.Count == 0)
        {
            CreateTables(dbContext);
        }

        var sql = dbContext.GetService<ISqlGenerationHelper>();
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

    private static List<string> ExistingTables(IXROVOAppDbContext dbContext)
    {
        var connection = dbContext.Database.GetDbConnection();
        var directory = Path.GetDirectoryName(connection.DataSource);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        return dbContext.Database
            .SqlQueryRaw<string>("SELECT name AS \"Value\" FROM sqlite_master WHERE type IN ('table', 'view')")
            .ToList();
    }

#pragma warning disable EF1001
    private static void CreateTables(IXROVOAppDbContext dbContext)
    {
        var model = dbContext.GetService<IDesignTimeModel>().Model;
        var operations = dbContext.GetService<IMigrationsModelDiffer>()
            .GetDifferences(null, model.GetRelationalModel())
            .Where(o => o is not AddForeignKeyOperation && o is not AddUniqueConstraintOperation)
            .ToList();
        foreach (var table in operations.OfType<CreateTableOperation>())
        {
            table.ForeignKeys.Clear();
            table.UniqueConstraints.Clear();
        }

        var commands = dbContext.GetService<IMigrationsSqlGenerator>().Generate(operations, model);
        dbContext.GetService<IMigrationCommandExecutor>().ExecuteNonQuery(commands, dbContext.GetService<IRelationalConnection>());
    }
#pragma warning restore EF1001
}
