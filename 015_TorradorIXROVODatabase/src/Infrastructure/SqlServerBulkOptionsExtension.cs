using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;

namespace Torrador.IXROVO.Database.Infrastructure;

/// <summary>
/// Carries the <see cref="SqlServerBulkOptions"/> on the context options. With bulk insert off (as
/// both callers set it) it adds no services, so SaveChanges writes as usual.
/// </summary>
public class SqlServerBulkOptionsExtension : IDbContextOptionsExtension
{
    private DbContextOptionsExtensionInfo _info;

    public SqlServerBulkOptionsExtension(SqlServerBulkOptions options)
    {
        Options = options;
    }

    public SqlServerBulkOptions Options { get; }

    /// <summary>
    /// Created once on first read and then reused.
    /// </summary>
    public DbContextOptionsExtensionInfo Info => _info ??= new ExtensionInfo(this);

    /// <summary>
    /// Adds nothing whatever the flag is; the options reach only EF's logging, debug info and
    /// provider caching.
    /// </summary>
    public void ApplyServices(IServiceCollection services)
    {
    }

    public void Validate(IDbContextOptions options)
    {
    }

    private sealed class ExtensionInfo : DbContextOptionsExtensionInfo
    {
        public ExtensionInfo(SqlServerBulkOptionsExtension extension)
            : base(extension)
        {
        }

        private new SqlServerBulkOptionsExtension Extension => (SqlServerBulkOptionsExtension)base.Extension;

        public override bool IsDatabaseProvider => false;

        /// <summary>
        /// Empty when the flag is off, so the options log line stays unchanged.
        /// </summary>
        public override string LogFragment => Extension.Options.IsBulkInsertEnabled ? "BulkInsert " : string.Empty;

        /// <summary>
        /// The hash and ShouldUseSameServiceProvider both depend on the flag alone, so contexts
        /// with the same flag share EF's internal service provider.
        /// </summary>
        public override int GetServiceProviderHashCode() => Extension.Options.IsBulkInsertEnabled.GetHashCode();

        public override bool ShouldUseSameServiceProvider(DbContextOptionsExtensionInfo other)
            => other is ExtensionInfo info && info.Extension.Options.IsBulkInsertEnabled == Extension.Options.IsBulkInsertEnabled;

        public override void PopulateDebugInfo(IDictionary<string, string> debugInfo)
            => debugInfo["BulkInsert"] = Extension.Options.IsBulkInsertEnabled.ToString();
    }
}
