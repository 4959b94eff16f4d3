/*
 * Keeps rows built on tEvraraAbstractBaseTable and keyed by an int Id. Each row holds a
 * VorgangsType, an UpdateTime, an int DataCount, and Queries and Responses text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeProcessUpdateState : tEvraraAbstractBaseTable
    {
        [Key]
        public int Id { get; set; }

        [MaxLength(255)]
        public string? VorgangsType { get; set; }
        public DateTime? UpdateTime { get; set; }
        public int DataCount { get; set; }

        /// <summary>
        /// The VARCHAR(MAX) NULL type leaves Queries and Responses without a length cap and allows
        /// null.
        /// </summary>
        [Column(TypeName = "VARCHAR(MAX) NULL")]
        public string? Queries { get; set; }

        [Column(TypeName = "VARCHAR(MAX) NULL")]
        public string? Responses { get; set; }
    }
}
