/*
 * Attribute that carries one read-only display format string, set by its constructor; with no
 * AttributeUsage it may be applied to any target.
 */
using System;

namespace Torrador.IXROVO.Database.Attributes
{
    public class GridColumnDisplayFormat : System.Attribute
    {
        public GridColumnDisplayFormat(string displayFormat)
        {
            DisplayFormat = displayFormat;
        }

        public string DisplayFormat { get; }
    }
}
