/*
 * Groups a table's name and database with its SqlColumnInfo columns.
 */
using System.Collections.Generic;

namespace EntityFramework.Verify;

public class TableModel
{
    public string Name { get; set; }

    public string Database { get; set; }

    public IEnumerable<SqlColumnInfo> Columns { get; set; }
}
