// Stand-in for the SoftCircuits.CsvParser package (not served here): the attribute that maps a
// property of a CSV row class to a column by position and name, with an optional converter.
using System;

namespace SoftCircuits.CsvParser
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnMapAttribute : Attribute
    {
        public int Index { get; set; } = -1;

        public string? Name { get; set; }

        public Type? ConverterType { get; set; }

        public bool Exclude { get; set; }
    }
}
