// Part of the SQL Server stand-in: the options extension UseSqlServer adds. It brings in the model
// convention that lets SQLite create and fill a model written for SQL Server.
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Metadata.Conventions.Infrastructure;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.EntityFrameworkCore.SqlServer.Infrastructure.Internal;

public class SqlServerOptionsExtension : IDbContextOptionsExtension
{
    private DbContextOptionsExtensionInfo _info;

    public DbContextOptionsExtensionInfo Info => _info ??= new ExtensionInfo(this);

    public void ApplyServices(IServiceCollection services)
        => new EntityFrameworkServicesBuilder(services).TryAdd<IConventionSetPlugin, SqlServerConventionSetPlugin>();

    public void Validate(IDbContextOptions options)
    {
    }

    private sealed class ExtensionInfo(IDbContextOptionsExtension extension) : DbContextOptionsExtensionInfo(extension)
    {
        public override bool IsDatabaseProvider => false;

        public override string LogFragment => "SqlServerStandIn ";

        public override int GetServiceProviderHashCode() => 0;

        public override bool ShouldUseSameServiceProvider(DbContextOptionsExtensionInfo other) => other is ExtensionInfo;

        public override void PopulateDebugInfo(IDictionary<string, string> debugInfo)
            => debugInfo["SqlServerStandIn"] = "1";
    }
}

public class SqlServerConventionSetPlugin : IConventionSetPlugin
{
    public ConventionSet ModifyConventions(ConventionSet conventionSet)
    {
        conventionSet.ModelFinalizingConventions.Add(new SqlServerStoreTypeConvention());
        return conventionSet;
    }
}

/// <summary>
/// SQLite takes none of SQL Server's column type names (VARCHAR(MAX), DATETIME2(7), MONEY,
/// "CHAR(2) NULL" ...): they are dropped, so each column gets the SQLite type of its CLR type.
/// The system-versioned columns (CreatedUtc, UpdatedUtc, ValidUntil) are filled by SQL Server
/// itself; here they get defaults: the current time, and for ValidUntil the end of time.
/// </summary>
public class SqlServerStoreTypeConvention : IModelFinalizingConvention
{
    public void ProcessModelFinalizing(IConventionModelBuilder modelBuilder, IConventionContext<IConventionModelBuilder> context)
    {
        foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
        {
            foreach (var property in entityType.GetDeclaredProperties().Cast<IMutableProperty>())
            {
                if (property.GetColumnType() != null)
                {
                    property.SetColumnType(null);
                }

                if (property.ClrType == typeof(DateTime)
                    && property.ValueGenerated == ValueGenerated.OnAddOrUpdate
                    && property.GetDefaultValueSql() == null)
                {
                    property.SetDefaultValueSql(property.Name == "ValidUntil"
                        ? "'9999-12-31 23:59:59.9999999'"
                        : "CURRENT_TIMESTAMP");
                }
            }
        }
    }
}
