/*
 * Holds rows per Fallnr and lfdNr with an OPDat, an eight-character Ops301Code, a TextID, an entry
 * date, a one-letter Lok and a deactivation flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class Operationen
    {
        public int Fallnr { get; set; }
        public int lfdNr { get; set; }
        public DateTime? OPDat { get; set; }

        [MaxLength(8)]
        [Column(TypeName = "CHAR(8) NULL")]
        public string? Ops301Code { get; set; }

        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? TextID { get; set; }
        public DateTime? EingDat { get; set; }
        /// <summary>
        /// Because deaktiviert is a nullable bool, null is a separate state, and a filter on false
        /// leaves out null rows.
        /// </summary>
        public bool? deaktiviert { get; set; }

        [MaxLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string? Lok { get; set; }
    }
}
