// Stands in for the EdiFabric library (not served here): what the reader and the validation report.
// Own code, written from the callers.
namespace EdiFabric.Core.Model.Edi.ErrorContexts
{
    /// <summary>The faults found in one message, by segment.</summary>
    public class MessageErrorContext
    {
        public MessageErrorContext(string name, string controlNumber)
        {
            Name = name;
            ControlNumber = controlNumber;
        }

        /// <summary>Message type, e.g. MBEG.</summary>
        public string Name { get; }

        /// <summary>Message reference number from UNH.</summary>
        public string ControlNumber { get; }

        public List<SegmentErrorContext> Errors { get; } = new();

        public override string ToString() =>
            $"{Name} {ControlNumber}: " + string.Join("; ", Errors);
    }

    /// <summary>A fault of a segment or of one of its data elements.</summary>
    public class SegmentErrorContext
    {
        public SegmentErrorContext(string name, int position, string message)
        {
            Name = name;
            Position = position;
            Message = message;
        }

        /// <summary>Segment tag, or the property name of a missing group or list.</summary>
        public string Name { get; }

        /// <summary>Position of the segment in the message, counted from UNH = 1 (0 when it is missing).</summary>
        public int Position { get; }

        public string Message { get; }

        public List<DataElementErrorContext> Errors { get; } = new();

        public override string ToString() =>
            $"{Name}@{Position}" + (Message != null ? " " + Message : "") +
            (Errors.Count > 0 ? " [" + string.Join(", ", Errors) + "]" : "");
    }

    public class DataElementErrorContext
    {
        public DataElementErrorContext(string name, int position, string value, string message)
        {
            Name = name;
            Position = position;
            Value = value;
            Message = message;
        }

        /// <summary>Property name of the element or component.</summary>
        public string Name { get; }

        /// <summary>Element position in the segment (components: position of their composite).</summary>
        public int Position { get; }

        public string Value { get; }
        public string Message { get; }

        public override string ToString() => $"{Name} ({Position}) '{Value}': {Message}";
    }

    public enum ReaderErrorCode
    {
        /// <summary>The segments do not form UNB, UNG, UNH ... UNT, UNE, UNZ as they should.</summary>
        InvalidControlStructure,
        /// <summary>The type factory gave no template for a message.</summary>
        UnknownMessage,
        /// <summary>A message does not fit its template.</summary>
        InvalidMessage,
        /// <summary>A segment trailer count does not match.</summary>
        InvalidCount,
    }

    /// <summary>Yielded by the reader instead of an item it could not read.</summary>
    public class ReaderErrorContext : IEdiItem
    {
        public ReaderErrorContext(Exception exception, ReaderErrorCode readerErrorCode, string message)
        {
            Exception = exception;
            ReaderErrorCode = readerErrorCode;
            Message = message;
        }

        public Exception Exception { get; }
        public ReaderErrorCode ReaderErrorCode { get; }
        public string Message { get; }

        public override string ToString() => $"{ReaderErrorCode}: {Message}";
    }
}
