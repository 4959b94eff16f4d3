// Stand-in for the Serilog.Sinks.MSSqlServer package (see README, stubs/SqlServer): the
// WriteTo.MSSqlServer entry point, handing on to the SQLite writer MSSqlServerSink.
using Microsoft.Extensions.Configuration;
using Serilog.Configuration;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Sinks.MSSqlServer;

namespace Serilog;

public static class LoggerConfigurationMSSqlServerExtensions
{
    public static LoggerConfiguration MSSqlServer(
        this LoggerSinkConfiguration loggerConfiguration,
        string connectionString,
        MSSqlServerSinkOptions sinkOptions,
        IConfigurationSection sinkOptionsSection = null,
        IConfiguration appConfiguration = null,
        LogEventLevel restrictedToMinimumLevel = LogEventLevel.Verbose,
        IFormatProvider formatProvider = null,
        ColumnOptions columnOptions = null,
        IConfigurationSection columnOptionsSection = null,
        ITextFormatter logEventFormatter = null)
    {
        // This stub ignores sinkOptionsSection, appConfiguration and columnOptionsSection, unlike
        // the package, which reads sink and column options from them.
        return loggerConfiguration.Sink(new MSSqlServerSink(connectionString, sinkOptions, columnOptions, formatProvider, logEventFormatter), restrictedToMinimumLevel);
    }
}
