// Stand-in for the Serilog.Sinks.MSSqlServer package (see README, stubs/SqlServer): writes each
// log event as a row of the table "<schema>.<table>" in the SQLite file that the SQL Server
// connection string names (see SqlServerConnectionString).
using System.Text;
using Backend.Stubs.SqlServer;
using Microsoft.Data.Sqlite;
using Serilog.Core;
using Serilog.Debugging;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Json;

namespace Serilog.Sinks.MSSqlServer;

public class MSSqlServerSink : ILogEventSink
{
    private readonly string _connectionString;
    private readonly string _table;
    private readonly bool _autoCreateTable;
    private readonly List<StandardColumn> _standardColumns;
    private readonly List<SqlColumn> _additionalColumns;
    private readonly IFormatProvider _formatProvider;
    private readonly ITextFormatter _logEventFormatter;
    private readonly object _lock = new();
    private bool _tableChecked;

    public MSSqlServerSink(string connectionString, MSSqlServerSinkOptions sinkOptions, ColumnOptions columnOptions = null,
        IFormatProvider formatProvider = null, ITextFormatter logEventFormatter = null)
    {
        columnOptions ??= new ColumnOptions();
        _connectionString = SqlServerConnectionString.ToSqlite(connectionString);
        _table = string.IsNullOrEmpty(sinkOptions.SchemaName) ? sinkOptions.TableName : sinkOptions.SchemaName + "." + sinkOptions.TableName;
        _autoCreateTable = sinkOptions.AutoCreateSqlTable;
        _standardColumns = columnOptions.Store.Where(c => c != StandardColumn.Id).Distinct().ToList();
        _additionalColumns = columnOptions.AdditionalColumns?.ToList() ?? new List<SqlColumn>();
        _formatProvider = formatProvider;
        _logEventFormatter = logEventFormatter ?? new JsonFormatter(formatProvider: formatProvider);
    }

    /// <summary>
    /// Each event is written at once, on a new connection and under a lock, unlike the package,
    /// which queues events and writes them in batches; any failure goes to SelfLog and that event
    /// is dropped.
    /// </summary>
    public void Emit(LogEvent logEvent)
    {
        lock (_lock)
        {
            try
            {
                using var connection = new SqliteConnection(_connectionString);
                connection.Open();

                if (!_tableChecked && _autoCreateTable)
                {
                    CreateTable(connection);
                }

                _tableChecked = true;
                Insert(connection, logEvent);
            }
            catch (Exception e)
            {
                SelfLog.WriteLine("Unable to write the log event to {0}: {1}", _table, e);
            }
        }
    }

    private IEnumerable<string> ColumnNames => _standardColumns.Select(c => c.ToString()).Concat(_additionalColumns.Select(c => c.ColumnName));

    /// <summary>
    /// Only TimeStamp gets a type here; the data types, lengths and null rules in the column
    /// options are not used, where the package turns them into typed columns.
    /// </summary>
    private void CreateTable(SqliteConnection connection)
    {
        var columns = string.Join(", ", ColumnNames.Select(c => Quote(c) + (c == nameof(StandardColumn.TimeStamp) ? " TEXT" : "")));
        using var command = connection.CreateCommand();
        command.CommandText = $"CREATE TABLE IF NOT EXISTS {Quote(_table)} (\"Id\" INTEGER PRIMARY KEY AUTOINCREMENT, {columns})";
        command.ExecuteNonQuery();
    }

    private void Insert(SqliteConnection connection, LogEvent logEvent)
    {
        using var command = connection.CreateCommand();
        var names = ColumnNames.ToList();
        command.CommandText = $"INSERT INTO {Quote(_table)} ({string.Join(", ", names.Select(Quote))}) VALUES ({string.Join(", ", names.Select((_, i) => "$p" + i))})";

        var values = _standardColumns.Select(c => StandardValue(c, logEvent))
            .Concat(_additionalColumns.Select(c => PropertyValue(logEvent, c.PropertyName)))
            .ToList();
        for (var i = 0; i < values.Count; i++)
        {
            command.Parameters.AddWithValue("$p" + i, values[i] ?? DBNull.Value);
        }

        command.ExecuteNonQuery();
    }

    /// <summary>
    /// The Properties column gets a JSON object here, such as {"Count":3}, where the package writes
    /// properties as XML by default.
    /// </summary>
    private object StandardValue(StandardColumn column, LogEvent logEvent) => column switch
    {
        StandardColumn.Message => logEvent.RenderMessage(_formatProvider),
        StandardColumn.MessageTemplate => logEvent.MessageTemplate.Text,
        StandardColumn.Level => logEvent.Level.ToString(),
        StandardColumn.TimeStamp => logEvent.Timestamp.LocalDateTime,
        StandardColumn.Exception => logEvent.Exception?.ToString(),
        StandardColumn.Properties => RenderProperties(logEvent),
        StandardColumn.LogEvent => RenderLogEvent(logEvent),
        StandardColumn.TraceId => logEvent.TraceId?.ToHexString(),
        StandardColumn.SpanId => logEvent.SpanId?.ToHexString(),
        _ => null,
    };

    private static object PropertyValue(LogEvent logEvent, string propertyName)
    {
        if (!logEvent.Properties.TryGetValue(propertyName, out var value))
        {
            return null;
        }

        return value is ScalarValue scalar ? scalar.Value?.ToString() : value.ToString();
    }

    private static string RenderProperties(LogEvent logEvent)
    {
        var writer = new StringWriter();
        var formatter = new JsonValueFormatter();
        writer.Write('{');
        var first = true;
        foreach (var property in logEvent.Properties)
        {
            if (!first)
            {
                writer.Write(',');
            }

            first = false;
            JsonValueFormatter.WriteQuotedJsonString(property.Key, writer);
            writer.Write(':');
            formatter.Format(property.Value, writer);
        }

        writer.Write('}');
        return writer.ToString();
    }

    private string RenderLogEvent(LogEvent logEvent)
    {
        var builder = new StringBuilder();
        using (var writer = new StringWriter(builder))
        {
            _logEventFormatter.Format(logEvent, writer);
        }

        return builder.ToString().TrimEnd();
    }

    private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
}
