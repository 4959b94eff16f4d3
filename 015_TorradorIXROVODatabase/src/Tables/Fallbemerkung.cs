/*
 * Holds a remark row for an integer Fallnr and lfdNr: a one-character Bemerktyp, up to 3000
 * characters of Bemerkung, the entry and update timestamps, and a ten-character UpdateName.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{

    public class Fallbemerkung
    {
        [StringLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string? Bemerktyp { get; set; }

        [StringLength(3000)]
        [Column(TypeName = "VARCHAR(3000) NULL")]
        public string? Bemerkung { get; set; }

        public DateTime? EingDat { get; set; }

        public int Fallnr { get; set; }

        public int lfdNr { get; set; }

        public DateTime? UpdateDat { get; set; }

        [StringLength(10)]
        [Column(TypeName = "VARCHAR(10) NULL")]
        public string? UpdateName { get; set; }
    }
}
