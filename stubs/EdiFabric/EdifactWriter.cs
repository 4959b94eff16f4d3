// Stands in for the EdiFabric library (not served here): writes template objects as EDIFACT,
// generating UNT and UNZ. Own code, written from the callers.
using System.Text;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;

namespace EdiFabric.Framework.Writers
{
    public class EdifactWriterSettings
    {
        public Encoding Encoding { get; set; } = new UTF8Encoding(false);

        /// <summary>Separators used unless a UNA is written.</summary>
        public Separators Separators { get; set; } = Separators.Edifact;
    }

    /// <summary>Writes UNA, UNB and messages; UNT is counted per message and UNZ is written on Dispose.
    /// The stream is left open.</summary>
    public class EdifactWriter : IDisposable
    {
        private readonly Stream _stream;
        private readonly Encoding _encoding;
        private Separators _separators;
        private bool _unaWritten;
        private UNB _openInterchange;
        private int _messageCount;
        private bool _disposed;

        public EdifactWriter(Stream stream, EdifactWriterSettings settings = null)
        {
            SerialKey.EnsureActive();
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
            settings ??= new EdifactWriterSettings();
            _encoding = settings.Encoding ?? new UTF8Encoding(false);
            _separators = settings.Separators ?? Separators.Edifact;
        }

        /// <summary>Writes the service string advice once; its separators are used from then on.</summary>
        public Task WriteAsync(UNA una)
        {
            if (_unaWritten) return Task.CompletedTask;
            _unaWritten = true;
            _separators = new Separators(una.Segment, una.ComponentDataElement, una.DataElement, una.ReleaseIndicator);
            return WriteTextAsync($"UNA{una.ComponentDataElement}{una.DataElement}{una.DecimalNotation}{una.ReleaseIndicator}{una.Reserved}{una.Segment}");
        }

        /// <summary>Opens an interchange (closing one still open).</summary>
        public async Task WriteAsync(UNB unb)
        {
            await WriteTextAsync(CloseInterchange()).ConfigureAwait(false);
            _openInterchange = unb;
            _messageCount = 0;
            await WriteTextAsync(Segment(unb)).ConfigureAwait(false);
        }

        /// <summary>Writes a message with a UNT that counts its segments, whatever UNT it holds.</summary>
        public Task WriteAsync(EdiMessage message)
        {
            var text = new StringBuilder();
            WriteContainer(message, text, 0, message);
            _messageCount++;
            return WriteTextAsync(text.ToString());
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            var bytes = _encoding.GetBytes(CloseInterchange());
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
        }

        /// <summary>
        /// The UNZ built here counts the messages written since the last UNB. This stub writes no
        /// UNG and no UNE, so it cannot write functional groups, while EdiFabric's writer also
        /// writes groups and their UNE trailers.
        /// </summary>
        private string CloseInterchange()
        {
            if (_openInterchange == null) return "";
            var unz = new UNZ
            {
                InterchangeControlCount_1 = _messageCount.ToString(),
                InterchangeControlReference_2 = _openInterchange.InterchangeControlReference_5,
            };
            _openInterchange = null;
            return Segment(unz);
        }

        private async Task WriteTextAsync(string text)
        {
            var bytes = _encoding.GetBytes(text);
            await _stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
        }

        /// <summary>Writes the segments and groups of a message or group; returns the segment count so far.</summary>
        private int WriteContainer(object container, StringBuilder text, int count, EdiMessage message)
        {
            foreach (var member in Template.Of(container.GetType()))
            {
                if (member.ItemType == typeof(UNT))
                {
                    var unh = Template.Of(message.GetType()).FirstOrDefault(m => m.ItemType == typeof(UNH))?.Get(message) as UNH;
                    count++;
                    text.Append(Segment(new UNT { NumberofSegmentsinaMessage_01 = count.ToString(), MessageReferenceNumber_02 = unh?.MessageReferenceNumber_01 }));
                    continue;
                }

                foreach (var item in member.GetItems(container))
                {
                    if (item == null) continue;
                    if (member.Kind == EdiKind.Segment)
                    {
                        count++;
                        text.Append(Segment(item));
                    }
                    else if (member.Kind == EdiKind.Group)
                    {
                        count = WriteContainer(item, text, count, message);
                    }
                }
            }

            return count;
        }

        private string Segment(object segment)
        {
            var elements = new List<string> { Template.SegmentTag(segment.GetType()) };
            foreach (var member in Template.Of(segment.GetType()))
            {
                var value = member.Get(segment);
                if (member.Kind == EdiKind.Composite)
                {
                    var components = value == null
                        ? new List<string>()
                        : Template.Of(member.ItemType).Select(c => Escape(Template.Format(c.Get(value)))).ToList();
                    while (components.Count > 0 && components[^1].Length == 0) components.RemoveAt(components.Count - 1);
                    elements.Add(string.Join(_separators.ComponentDataElement, components));
                }
                else if (member.Kind == EdiKind.Element)
                {
                    elements.Add(Escape(Template.Format(value)));
                }
            }

            while (elements.Count > 1 && elements[^1].Length == 0) elements.RemoveAt(elements.Count - 1);
            return string.Join(_separators.DataElement, elements) + _separators.Segment;
        }

        private string Escape(string value)
        {
            if (string.IsNullOrEmpty(value)) return "";
            var result = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                if (c == _separators.Escape || c == _separators.Segment || c == _separators.DataElement || c == _separators.ComponentDataElement)
                {
                    result.Append(_separators.Escape);
                }

                result.Append(c);
            }

            return result.ToString();
        }
    }
}
