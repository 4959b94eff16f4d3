/*
 * Adds bulk options to the SQL Server part of a DbContext configuration. AddBulk on the SQL Server
 * builder reaches the underlying DbContextOptionsBuilder, finds or creates a
 * SqlServerBulkOptionsExtension, and registers it with AddOrUpdateExtension. It returns the SQL
 * Server builder so calls can be chained.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Torrador.IXROVO.Database.Infrastructure;

namespace Torrador.IXROVO.Database.Extensions;

public static class SqlServerBulkDbContextOptionsExtensions
{
    public static SqlServerDbContextOptionsBuilder AddBulk(
        this SqlServerDbContextOptionsBuilder builder,
        Action<SqlServerBulkOptions>? configure = null)
    {
        AddBulk(((IRelationalDbContextOptionsBuilderInfrastructure)builder).OptionsBuilder, configure);
        return builder;
    }

    private static DbContextOptionsBuilder AddBulk(
        this DbContextOptionsBuilder optionsBuilder,
        Action<SqlServerBulkOptions>? configure = null)
    {
        // If an extension is already registered, it is reused and the factory, and with it
        // configure, is never called. A second AddBulk call therefore cannot change options set by
        // the first.
        SqlServerBulkOptionsExtension extension = GetOrCreateExtension(
            optionsBuilder,
            p =>
            {
                // When configure is null, the freshly constructed options are used unchanged.
                configure?.Invoke(p);
                return p;
            });

        ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(extension);

        return optionsBuilder;
    }

    private static SqlServerBulkOptionsExtension GetOrCreateExtension(
        DbContextOptionsBuilder optionsBuilder,
        Func<SqlServerBulkOptions, SqlServerBulkOptions> factory) =>
        optionsBuilder.Options.FindExtension<SqlServerBulkOptionsExtension>()
        ?? new SqlServerBulkOptionsExtension(factory(new SqlServerBulkOptions()));
}
