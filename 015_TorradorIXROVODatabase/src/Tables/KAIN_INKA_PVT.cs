/*
 * Keys one PruefvvText of up to 256 characters by PvtNr. Plain integers, with no navigation
 * properties, tie it to a PVV row and a header.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public  class KAIN_INKA_PVT
    {
        [Key]
        public int PvtNr { get; set; }
        [Required]
        public int PvvNr { get; set; }
        [Required]
        public int NachrNr { get; set; }

        [MaxLength(256)]
        [Column(TypeName = "VARCHAR(256) NULL")]
        public string? PruefvvText { get; set; }
    
    }
}
