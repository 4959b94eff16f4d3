using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// Stores one document's content, either as a path, as raw bytes, or both; neither is required
    /// by the schema.
    /// </summary>
    public class tEvraraLEDocumentData : tEvraraAbstractBaseTable
    {
        /// <summary>
        /// Non-null default keeps the column non-nullable while new instances start empty.
        /// </summary>
        [MaxLength(100)]
        public string DocumentId { get; set; } = string.Empty;

        public string? DocumentPath { get; set; }

        public byte[]? DocumentData { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? LEPortalStatus { get; set; }

        public int? DeletedBy { get; set; }

    }
}
