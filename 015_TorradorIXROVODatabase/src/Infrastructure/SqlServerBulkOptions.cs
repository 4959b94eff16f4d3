namespace Torrador.IXROVO.Database.Infrastructure;

/// <summary>
/// Settings of the bulk extension that AddBulk puts on the context options.
/// </summary>
public class SqlServerBulkOptions
{
    /// <summary>
    /// False: rows are written by the ordinary SaveChanges path (FILESTREAM columns can't be
    /// bulk-inserted).
    /// </summary>
    public bool IsBulkInsertEnabled { get; private set; }

    public SqlServerBulkOptions EnableBulkInsert(bool enable)
    {
        IsBulkInsertEnabled = enable;
        return this;
    }
}
