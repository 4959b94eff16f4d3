// Stand-in for the SoftCircuits.CsvParser package (not served here): the attribute that maps a
// class property to a CSV column, and the base class of a column's value converter.
using System.Diagnostics.CodeAnalysis;

namespace SoftCircuits.CsvParser
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnMapAttribute : Attribute
    {
        public string Name { get; set; }

        public int Index { get; set; } = -1;

        public bool Exclude { get; set; }

        public Type ConverterType { get; set; }
    }

    public abstract class DataConverter<T>
    {
        public abstract string ConvertToString(T value);

        public abstract bool TryConvertFromString(string s, [NotNullWhen(true)] out T value);
    }
}
