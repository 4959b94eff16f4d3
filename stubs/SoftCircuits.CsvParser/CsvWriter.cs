// Stand-in for the SoftCircuits.CsvParser package (not served here): writes CSV rows to a file or
// stream. A value that holds the delimiter, the quote character or a line break is quoted, and
// quotes inside it are doubled.
using System.Text;

namespace SoftCircuits.CsvParser
{
    public class CsvSettings
    {
        public char ColumnDelimiter { get; set; } = ',';

        public char QuoteCharacter { get; set; } = '"';
    }

    public class CsvWriter : IDisposable
    {
        private readonly TextWriter _writer;
        private readonly CsvSettings _settings;

        public CsvWriter(string path, CsvSettings settings = null)
            : this(new StreamWriter(path, false, new UTF8Encoding(false)), settings)
        {
        }

        public CsvWriter(Stream stream, CsvSettings settings = null)
            : this(new StreamWriter(stream, new UTF8Encoding(false)), settings)
        {
        }

        private CsvWriter(TextWriter writer, CsvSettings settings)
        {
            _writer = writer;
            _settings = settings ?? new CsvSettings();
        }

        public void WriteRow(IEnumerable<string> values)
        {
            _writer.WriteLine(FormatRow(values));
        }

        public Task WriteRowAsync(IEnumerable<string> values)
        {
            return _writer.WriteLineAsync(FormatRow(values));
        }

        private string FormatRow(IEnumerable<string> values)
        {
            return string.Join(_settings.ColumnDelimiter, values.Select(FormatValue));
        }

        private string FormatValue(string value)
        {
            value ??= string.Empty;
            var quote = _settings.QuoteCharacter;
            if (value.IndexOfAny(new[] { _settings.ColumnDelimiter, quote, '\r', '\n' }) < 0)
            {
                return value;
            }

            return quote + value.Replace(quote.ToString(), new string(quote, 2)) + quote;
        }

        public void Dispose()
        {
            _writer.Dispose();
        }
    }
}
