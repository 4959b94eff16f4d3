// Stands in for the EdiFabric library (not served here): the item types, validation settings and
// separators. Own code, written from the callers.
using EdiFabric.Core.Annotations.Definitions;
using EdiFabric.Core.Model.Edi.ErrorContexts;

namespace EdiFabric.Core.Model.Edi
{
    /// <summary>Anything the reader yields: interchange headers, messages and errors.</summary>
    public interface IEdiItem
    {
    }

    /// <summary>Base of the message templates.</summary>
    public class EdiMessage : IEdiItem
    {
        /// <summary>Checks Required, StringLength, ListCount, the data types and codes, and the syntax set.</summary>
        public bool IsValid(out MessageErrorContext result, ValidationSettings settings = null)
        {
            result = Validator.Validate(this, settings ?? new ValidationSettings());
            return result.Errors.Count == 0;
        }
    }

    public class ValidationSettings
    {
        /// <summary>Characters allowed in values; null allows any.</summary>
        public SyntaxSet SyntaxSet { get; set; }
    }

    /// <summary>The characters that divide segments, elements and components, and the release character.</summary>
    public class Separators
    {
        public Separators(char segment, char componentDataElement, char dataElement, char escape)
        {
            Segment = segment;
            ComponentDataElement = componentDataElement;
            DataElement = dataElement;
            Escape = escape;
        }

        /// <summary>The EDIFACT defaults: ' + : and ? as release character.</summary>
        public static Separators Edifact => new Separators('\'', ':', '+', '?');

        public char Segment { get; }
        public char ComponentDataElement { get; }
        public char DataElement { get; }
        public char Escape { get; }
    }
}
