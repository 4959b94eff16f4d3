/*
 * Checks EnsureDatabaseIsValid against a freshly created tenant database. It must pass with no
 * error logged. After a column is dropped, it must fail and log the table and column names.
 */
using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Torrador.IXROVO.Database;

namespace Backend.Tests.Database;

public class SchemaCheckTests
{
    /// <summary>
    /// A Serilog sink that keeps the rendered text of events at Error level or above, which
    /// includes Fatal, and ignores the rest.
    /// </summary>
    private sealed class Collect : ILogEventSink
    {
        public List<string> Errors { get; } = new();

        public void Emit(LogEvent logEvent)
        {
            if (logEvent.Level >= LogEventLevel.Error)
            {
                Errors.Add(logEvent.RenderMessage());
            }
        }
    }

    [Fact]
    public void The_schema_check_passes_the_tenant_database_and_finds_a_missing_column()
    {
        using var tenant = new TestTenant();
        using var db = tenant.NewContext();
        var log = new Collect();
        var logger = new LoggerConfiguration().WriteTo.Sink(log).CreateLogger();
        Assert.True(db.EnsureDatabaseIsValid(logger));
        Assert.Empty(log.Errors);

        // Removes one column that the schema check expects, so the second run has exactly this
        // fault to find.
        db.Database.ExecuteSqlRaw("ALTER TABLE tEvraraUserSettings DROP COLUMN SettingsValue");

        Assert.False(db.EnsureDatabaseIsValid(logger));
        Assert.Contains(log.Errors, e => e.Contains("tEvraraUserSettings") && e.Contains("SettingsValue"));
    }
}
