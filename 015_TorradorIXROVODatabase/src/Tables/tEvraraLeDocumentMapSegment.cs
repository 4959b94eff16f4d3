/*
 * Keeps Text, Code and Category strings for each segment, keyed by an int Id. All three may be
 * null and none has a length cap.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The tEvraraLeDocumentMapSegment Table
    /// </summary>
    public class tEvraraLeDocumentMapSegment
    {
        [Key]
        public int Id { get; set; }

        public string? Text { get; set; }

        public string? Code { get; set; }

        public string? Category { get; set; }
    }
}
