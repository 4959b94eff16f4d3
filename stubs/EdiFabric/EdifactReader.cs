// Stands in for the EdiFabric library (not served here): reads an EDIFACT interchange into the
// template classes that a type factory names. Own code, written from the callers.
using System.Reflection;
using System.Text;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi.ErrorContexts;

namespace EdiFabric.Framework.Readers
{
    public class EdifactReaderSettings
    {
        /// <summary>Yield a ReaderErrorContext and go on with the next message; otherwise stop at the first error.</summary>
        public bool ContinueOnError { get; set; }

        public Encoding Encoding { get; set; } = new UTF8Encoding(false);

        /// <summary>Separators used when the interchange has no UNA.</summary>
        public Separators Separators { get; set; } = Separators.Edifact;
    }

    public class EdifactReader : IDisposable
    {
        private readonly Stream _stream;
        private readonly Func<UNB, UNG, UNH, TypeInfo> _typeFactory;
        private readonly EdifactReaderSettings _settings;

        public EdifactReader(Stream stream, Func<UNB, UNG, UNH, TypeInfo> typeFactory, EdifactReaderSettings settings = null)
        {
            SerialKey.EnsureActive();
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
            _typeFactory = typeFactory ?? throw new ArgumentNullException(nameof(typeFactory));
            _settings = settings ?? new EdifactReaderSettings();
        }

        /// <summary>Reads the whole stream: UNB, UNG, UNE, UNZ, the messages, and an error item for each fault.</summary>
        public async Task<IEnumerable<IEdiItem>> ReadToEndAsync()
        {
            using var textReader = new StreamReader(_stream, _settings.Encoding ?? new UTF8Encoding(false), true, 4096, leaveOpen: true);
            var text = await textReader.ReadToEndAsync().ConfigureAwait(false);
            var items = new List<IEdiItem>();
            foreach (var item in Read(Segment.Split(text, _settings.Separators ?? Separators.Edifact)))
            {
                items.Add(item);
                if (item is ReaderErrorContext && !_settings.ContinueOnError) break;
            }

            return items;
        }

        public void Dispose()
        {
        }

        private IEnumerable<IEdiItem> Read(List<Segment> segments)
        {
            UNB unb = null;
            UNG ung = null;
            var interchangeCount = 0;
            var groupCount = 0;
            var i = 0;
            while (i < segments.Count)
            {
                var segment = segments[i];
                IEdiItem item;
                switch (segment.Tag)
                {
                    case "UNB":
                        item = Try(() => unb = SegmentReader.Read<UNB>(segment), ReaderErrorCode.InvalidControlStructure);
                        interchangeCount = 0;
                        i++;
                        break;
                    case "UNG":
                        item = Try(() => ung = SegmentReader.Read<UNG>(segment), ReaderErrorCode.InvalidControlStructure);
                        groupCount = 0;
                        interchangeCount++;
                        i++;
                        break;
                    case "UNE":
                        item = Try(() => SegmentReader.Read<UNE>(segment), ReaderErrorCode.InvalidControlStructure);
                        if (item is UNE une && une.NumberOfMessages_1 != groupCount.ToString())
                        {
                            item = new ReaderErrorContext(null, ReaderErrorCode.InvalidCount, $"UNE counts {une.NumberOfMessages_1} messages, the group has {groupCount}.");
                        }
                        ung = null;
                        i++;
                        break;
                    case "UNZ":
                        item = Try(() => SegmentReader.Read<UNZ>(segment), ReaderErrorCode.InvalidControlStructure);
                        if (item is UNZ unz && unz.InterchangeControlCount_1 != interchangeCount.ToString())
                        {
                            item = new ReaderErrorContext(null, ReaderErrorCode.InvalidCount, $"UNZ counts {unz.InterchangeControlCount_1}, the interchange holds {interchangeCount}.");
                        }
                        unb = null;
                        i++;
                        break;
                    case "UNH":
                        var end = i + 1;
                        while (end < segments.Count && segments[end].Tag is not ("UNT" or "UNH" or "UNE" or "UNZ")) end++;
                        if (end == segments.Count || segments[end].Tag != "UNT")
                        {
                            item = new ReaderErrorContext(null, ReaderErrorCode.InvalidControlStructure, $"Message starting at segment {i + 1} has no UNT.");
                            i = end;
                        }
                        else
                        {
                            item = ReadMessage(segments.GetRange(i, end - i + 1), unb, ung);
                            i = end + 1;
                        }
                        if (ung != null) groupCount++; else interchangeCount++;
                        break;
                    default:
                        item = new ReaderErrorContext(null, ReaderErrorCode.InvalidControlStructure, $"Segment '{segment.Tag}' (segment {i + 1}) stands outside a message.");
                        i++;
                        break;
                }

                yield return item;
            }

            if (unb != null)
            {
                yield return new ReaderErrorContext(null, ReaderErrorCode.InvalidControlStructure, "The interchange has no UNZ.");
            }
        }

        private static IEdiItem Try(Func<IEdiItem> read, ReaderErrorCode code)
        {
            try
            {
                return read();
            }
            catch (FormatException e)
            {
                return new ReaderErrorContext(e, code, e.Message);
            }
        }

        private IEdiItem ReadMessage(List<Segment> segments, UNB unb, UNG ung)
        {
            UNH unh;
            Type type;
            try
            {
                unh = SegmentReader.Read<UNH>(segments[0]);
                type = _typeFactory(unb, ung, unh)?.AsType() ?? throw new InvalidOperationException("The type factory gave no type.");
            }
            catch (Exception e)
            {
                return new ReaderErrorContext(e, ReaderErrorCode.UnknownMessage, e.Message);
            }

            var name = unh.MessageIdentifier_02?.MessageType_01;
            try
            {
                var message = (IEdiItem)Activator.CreateInstance(type);
                var next = SegmentReader.ReadContainer(message, segments, 0);
                if (next < segments.Count)
                {
                    throw new FormatException($"Segment '{segments[next].Tag}' (segment {next + 1}) is not expected here in {name}.");
                }

                var unt = SegmentReader.Read<UNT>(segments[^1]);
                if (unt.NumberofSegmentsinaMessage_01 != segments.Count.ToString())
                {
                    return new ReaderErrorContext(null, ReaderErrorCode.InvalidCount, $"UNT of {name} {unh.MessageReferenceNumber_01} counts {unt.NumberofSegmentsinaMessage_01} segments, the message has {segments.Count}.");
                }

                return message;
            }
            catch (FormatException e)
            {
                return new ReaderErrorContext(e, ReaderErrorCode.InvalidMessage, $"{name} {unh.MessageReferenceNumber_01}: {e.Message}");
            }
        }
    }
}

namespace EdiFabric
{
    /// <summary>One segment, split into elements and their components, release characters removed.</summary>
    internal sealed class Segment
    {
        public string Tag => Elements[0][0];

        public List<List<string>> Elements { get; } = new() { new List<string> { "" } };

        /// <summary>Splits the text; a leading UNA sets the separators.</summary>
        public static List<Segment> Split(string text, Separators separators)
        {
            var start = 0;
            while (start < text.Length && (char.IsWhiteSpace(text[start]) || text[start] == '\uFEFF')) start++;
            char component = separators.ComponentDataElement, element = separators.DataElement, terminator = separators.Segment;
            char? escape = separators.Escape;
            // A UNA here sets only the component and element separators, the release character and
            // the terminator; the decimal mark and the repetition separator are skipped and kept
            // nowhere, and the split below never divides a value at a repetition separator.
            // EdiFabric's own Separators also holds a repetition separator.
            if (string.CompareOrdinal(text, start, "UNA", 0, 3) == 0 && text.Length >= start + 9)
            {
                component = text[start + 3];
                element = text[start + 4];
                escape = text[start + 6] == ' ' ? null : text[start + 6];
                terminator = text[start + 8];
                start += 9;
            }

            var segments = new List<Segment>();
            var current = new Segment();
            var value = new StringBuilder();
            var empty = true;
            for (var i = start; i < text.Length; i++)
            {
                var c = text[i];
                if (empty && (c == '\r' || c == '\n')) continue;
                if (c == escape && i + 1 < text.Length)
                {
                    value.Append(text[++i]);
                    empty = false;
                }
                else if (c == component)
                {
                    current.Elements[^1][^1] = value.ToString();
                    current.Elements[^1].Add("");
                    value.Clear();
                }
                else if (c == element)
                {
                    current.Elements[^1][^1] = value.ToString();
                    current.Elements.Add(new List<string> { "" });
                    value.Clear();
                }
                else if (c == terminator)
                {
                    current.Elements[^1][^1] = value.ToString();
                    segments.Add(current);
                    current = new Segment();
                    value.Clear();
                    empty = true;
                    continue;
                }
                else
                {
                    value.Append(c);
                }

                empty = false;
            }

            if (!empty && (value.ToString().Trim().Length > 0 || current.Elements.Count > 1))
            {
                current.Elements[^1][^1] = value.ToString();
                segments.Add(current);
            }

            return segments;
        }
    }
}
