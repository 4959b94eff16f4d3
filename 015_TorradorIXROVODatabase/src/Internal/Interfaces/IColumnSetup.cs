/*
 * Describes one mapped column: its name, CLR type, ordinal and ValueDirection flag, with untyped
 * accessors that get or set the column's value on a parameter object.
 */
using Torrador.IXROVO.Database.Internal.Enums;
using System;

namespace Torrador.IXROVO.Database.Internal.Interfaces
{
    public interface IColumnSetup
    {
        string ColumnName { get; }
        Type ColumnType { get; }
        int Ordinal { get; }
        ValueDirection ValueDirection { get; }

        object GetValue(object parameter);

        void SetValue(object parameter, object value);
    }
}
