// Stand-in for the SoftCircuits.CsvParser package (not served here): the base of a column
// converter that turns a value into its CSV text and back.
using System.Diagnostics.CodeAnalysis;

namespace SoftCircuits.CsvParser
{
    public abstract class DataConverter<T>
    {
        public abstract string ConvertToString(T value);

        public abstract bool TryConvertFromString(string s, [NotNullWhen(true)] out T value);
    }
}
