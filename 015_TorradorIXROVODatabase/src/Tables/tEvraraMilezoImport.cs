using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Verify.Attributes;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// One imported invoice line: the hospital's case ID, an invoice number and the amount still
    /// outstanding.
    /// </summary>
    public class tEvraraMilezoImport
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// The required modifier makes object initializers set this property; the column is also
        /// declared NOT NULL.
        /// </summary>
        [Column(TypeName = "VARCHAR(100) NOT NULL")]
        [MaxLength(100)]
        public required string CaseIdHospital { get; set; }

        [Column(TypeName = "VARCHAR(100) NOT NULL")]
        [MaxLength(100)]
        public required string InvoiceNumber { get; set; }

        /// <summary>
        /// DECIMAL(19,10) keeps ten fractional digits, so the largest value is
        /// 999999999.9999999999.
        /// </summary>
        [Column(TypeName = "DECIMAL(19,10)")]
        public required decimal OutstandingAmount { get; set; }
        /// <summary>
        /// No database default is given, so the value on the object is what gets written.
        /// </summary>
        public DateTime CreationDate { get; set; }
    }
}
