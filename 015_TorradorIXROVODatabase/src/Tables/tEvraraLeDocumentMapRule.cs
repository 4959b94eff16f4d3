/*
 * Holds one document mapping rule per int Id. It has optional expression and code strings, an
 * ActiveDate, an EndDate, an int Actived and a one-character Splitor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The tEvraraLeDocumentMapRule Table
    /// </summary>
    public class tEvraraLeDocumentMapRule
    {
        [Key]
        public int Id { get; set; }

        public string? Name { get; set; }

        public DateTime? ActiveDate { get; set; }

        public int Actived { get; set; }

        public string? MainExpression { get; set; }

        public string? DocumentType { get; set; }

        public string? ClassCode { get; set; }

        public string? TypeCode { get; set; }

        public string? EventCode { get; set; }

        /// <summary>
        /// Splitor is stored as a single non-null VARCHAR character and defaults to "_" when no
        /// value is set.
        /// </summary>
        [MaxLength(1)]
        [Column(TypeName = "VARCHAR(1) NOT NULL")]
        public string Splitor { get; set; } = "_";

        public DateTime? EndDate { get; set; }
    }
}
