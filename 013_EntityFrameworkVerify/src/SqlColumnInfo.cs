/*
 * Positional record of one column's name, default, SQL type and position.
 */
namespace EntityFramework.Verify;

public record SqlColumnInfo(string Name, string ColumnDefault, string SqlType, int Index);
