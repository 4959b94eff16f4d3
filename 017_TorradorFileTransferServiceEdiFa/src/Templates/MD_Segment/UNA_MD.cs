/*
 * Supplies a fixed service string advice that declares the separators for the interchange.
 */
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// UNA Service string advice
    /// </summary>
    public class UNA_MD
    {
        public static UNA Build()
        {
            // Sets ':' between components, '+' between elements, ',' as the decimal mark, '?' as
            // the escape character and the apostrophe as the segment terminator.
            return new UNA
            {
                ComponentDataElement = ':',
                DataElement = '+',
                DecimalNotation = ',',
                ReleaseIndicator = '?',
                Reserved = ' ',
                Segment = '\''
            };
        }
    }
}
