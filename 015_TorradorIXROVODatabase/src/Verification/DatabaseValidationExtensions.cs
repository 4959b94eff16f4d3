using EntityFramework.Verify;
using Microsoft.EntityFrameworkCore;
using Serilog;

namespace Torrador.IXROVO.Database;

public static class DatabaseValidationExtensions
{
    /// <summary>
    /// Checks the connected database against the model: every table (or view) of the context
    /// must exist with every mapped column of its entity. Missing tables and columns are logged as
    /// errors and make the database invalid; columns whose type differs from the expected SQL type
    /// are logged as warnings.
    /// </summary>
    public static bool EnsureDatabaseIsValid(this IXROVOAppDbContext dbContext, ILogger logger)
    {
        var tableFactory = new Verification.DatabaseTableFactory(dbContext);
        var tables = tableFactory.GetTables().ToList();
        var typeRepository = new EntityFrameworkTypeRepository<IXROVOAppDbContext>(Array.Empty<string>());
        var isValid = true;

        foreach (var entity in typeRepository.GetEntityTypes())
        {
            var entityType = dbContext.Model.FindEntityType(entity.Type);
            var tableName = entityType?.GetTableName() ?? entityType?.GetViewName() ?? entity.Name;
            var table = tables.FirstOrDefault(t => string.Equals(t.Name, tableName, StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                logger.Error("Table {Table} of {Entity} is missing in database {Database}", tableName, entity.Name, tableFactory.ConnectionString);
                isValid = false;
                continue;
            }

            // Navigations (entity types and their collections) are not columns.
            var columns = typeRepository.GetColumns(entity.Type, new[] { "Torrador.IXROVO.Database.Tables", "System.Collections" });
            var summary = new Summary(entity.Name, table.Database, table.Name, columns, table.Columns, 0);
            if (summary.HasMissingColumns)
            {
                logger.Error("Table {Table} misses the columns {Columns}", table.Name, string.Join(", ", summary.MissingColumns.Select(c => c.Name)));
                isValid = false;
            }

            if (summary.HasInvalidDataTypeColumns)
            {
                logger.Warning("Table {Table} has columns of another type: {Columns}", table.Name,
                    string.Join(", ", summary.InvalidDataTypeColumns.Select(c => $"{c.Name} ({c.SqlType}, expected {c.EntitySqlType})")));
            }
        }

        return isValid;
    }
}
