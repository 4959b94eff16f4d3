// Part of the SQL Server stand-in: the options builder handed to UseSqlServer's action. Its
// relational settings (CommandTimeout ...) go to the SQLite provider's options.
using Microsoft.EntityFrameworkCore.Sqlite.Infrastructure.Internal;

namespace Microsoft.EntityFrameworkCore.Infrastructure;

#pragma warning disable EF1001
public class SqlServerDbContextOptionsBuilder
    : RelationalDbContextOptionsBuilder<SqlServerDbContextOptionsBuilder, SqliteOptionsExtension>
{
    public SqlServerDbContextOptionsBuilder(DbContextOptionsBuilder optionsBuilder)
        : base(optionsBuilder)
    {
    }
}
#pragma warning restore EF1001
