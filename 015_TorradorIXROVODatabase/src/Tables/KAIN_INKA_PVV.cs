/*
 * Stores a RechnungsNr, a ReDatum and a five-character Info for one PvvNr, attached to a header
 * through NachrNr.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class KAIN_INKA_PVV
    {
        [Key]
        public int PvvNr { get; set; }
        /// <summary>
        /// On a non-nullable int, [Required] never fails, so a NachrNr of 0 still passes
        /// validation.
        /// </summary>
        [Required]
        public int NachrNr { get; set; }

        [StringLength(5)]
        [Column(TypeName = "VARCHAR(5) NULL")]
        public string? Info { get; set; }

        [StringLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? RechnungsNr { get; set; }
        public DateTime? ReDatum { get; set; }

    }
}
