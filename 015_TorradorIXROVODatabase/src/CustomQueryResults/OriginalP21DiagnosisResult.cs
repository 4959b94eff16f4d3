/*
 * Settable result row for one diagnosis that implements none of the interfaces shown. SeqNum is a
 * nullable short, unlike the int sequence numbers of the other rows, and IsActive is the only flag
 * that can be null.
 */
namespace Torrador.IXROVO.Database.CustomQueryResults
{
    public class OriginalP21DiagnosisResult
    {
         public short? SeqNum { get; set; }

        public string Code { get; set; }

        public string DiagType { get; set; }

        public string Loc { get; set; }

        public string? Addition { get; set; }

        public string? DeptCode { get; set; }

        public bool IsGrouperRelevant { get; set; }

        public bool IsHd { get; set; }

        public bool? IsActive { get; set; }
    }
}
