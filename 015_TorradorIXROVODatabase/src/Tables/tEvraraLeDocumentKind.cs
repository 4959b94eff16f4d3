/*
 * Lists document kinds keyed by an int Id. Each has a required Description, an optional
 * DocumentKind of up to 50 characters and an int MainDocumentType.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The tEvraraLeDocumentKind Table
    /// </summary>
    public class tEvraraLeDocumentKind
    {
        [Key]
        public int Id { get; set; }

        [MaxLength(50)]
        public string? DocumentKind { get; set; }

        public required string Description { get; set; }
        public int MainDocumentType { get; set; }
    }
}
