// Part of the SQL Server stand-in: EF Core's UseSqlServer, handed on to the SQLite provider on the
// file that SqlServerConnectionString names.
using Backend.Stubs.SqlServer;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.SqlServer.Infrastructure.Internal;

namespace Microsoft.EntityFrameworkCore;

public static class SqlServerDbContextOptionsExtensions
{
    public static DbContextOptionsBuilder UseSqlServer(
        this DbContextOptionsBuilder optionsBuilder,
        string connectionString,
        Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
    {
        // Unlike EF Core's SQL Server provider, this registers the SQLite provider on a file
        // derived from the connection string.
        optionsBuilder.UseSqlite(SqlServerConnectionString.ToSqlite(connectionString))
            .ReplaceService<IQueryTranslationPostprocessorFactory, SqlServerQueryTranslationPostprocessorFactory>();
        ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(
            optionsBuilder.Options.FindExtension<SqlServerOptionsExtension>() ?? new SqlServerOptionsExtension());
        sqlServerOptionsAction?.Invoke(new SqlServerDbContextOptionsBuilder(optionsBuilder));
        return optionsBuilder;
    }
}
