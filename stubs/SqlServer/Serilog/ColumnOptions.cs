// Stand-in for the Serilog.Sinks.MSSqlServer package (see README, stubs/SqlServer): the column
// options that the log writers set. The sink writes them to SQLite, which keeps no column types.
using System.Data;

namespace Serilog.Sinks.MSSqlServer;

public enum StandardColumn
{
    Id,
    Message,
    MessageTemplate,
    Level,
    TimeStamp,
    Exception,
    Properties,
    LogEvent,
    TraceId,
    SpanId,
}

public class SqlColumn
{
    public SqlColumn()
    {
    }

    public SqlColumn(string columnName, SqlDbType dataType, bool allowNull = true, int dataLength = -1)
    {
        ColumnName = columnName;
        DataType = dataType;
        AllowNull = allowNull;
        DataLength = dataLength;
    }

    public string ColumnName { get; set; }

    public SqlDbType DataType { get; set; } = SqlDbType.NVarChar;

    public bool AllowNull { get; set; } = true;

    public int DataLength { get; set; } = -1;

    /// <summary>
    /// The log event property written to the column; the column name when not set.
    /// </summary>
    public string PropertyName
    {
        get => _propertyName ?? ColumnName;
        set => _propertyName = value;
    }

    private string _propertyName;
}

public class ColumnOptions
{
    public ColumnOptions()
    {
        Store = new List<StandardColumn>
        {
            StandardColumn.Message,
            StandardColumn.MessageTemplate,
            StandardColumn.Level,
            StandardColumn.TimeStamp,
            StandardColumn.Exception,
            StandardColumn.Properties,
        };
    }

    /// <summary>
    /// The standard columns written besides Id.
    /// </summary>
    public ICollection<StandardColumn> Store { get; set; }

    public ICollection<SqlColumn> AdditionalColumns { get; set; }

    public SqlColumn Message { get; } = new("Message", SqlDbType.NVarChar);

    public SqlColumn Exception { get; } = new("Exception", SqlDbType.NVarChar);
}

public class MSSqlServerSinkOptions
{
    public string TableName { get; set; }

    public string SchemaName { get; set; } = "dbo";

    public bool AutoCreateSqlTable { get; set; }
}
