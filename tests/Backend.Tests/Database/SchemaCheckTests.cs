using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Torrador.IXROVO.Database;

namespace Backend.Tests.Database;

public class SchemaCheckTests
{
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
    public void A_tenant_database_made_by_the_updater_is_valid()
    {
        using var tenant = new TestTenant();
        using var db = tenant.NewContext();
        var log = new Collect();

        Assert.True(db.EnsureDatabaseIsValid(new LoggerConfiguration().WriteTo.Sink(log).CreateLogger()));
        Assert.Empty(log.Errors);
    }

    [Fact]
    public void The_schema_check_finds_a_missing_column()
    {
        using var tenant = new TestTenant();
        using var db = tenant.NewContext();
        db.Database.ExecuteSqlRaw("ALTER TABLE tEvraraUserSettings DROP COLUMN SettingsValue");
        var log = new Collect();

        Assert.False(db.EnsureDatabaseIsValid(new LoggerConfiguration().WriteTo.Sink(log).CreateLogger()));
        Assert.Contains(log.Errors, e => e.Contains("tEvraraUserSettings") && e.Contains("SettingsValue"));
    }
}
