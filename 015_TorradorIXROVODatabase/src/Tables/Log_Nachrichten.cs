/*
 * Records one log row per FileNr and LfdNr. It holds a start time, a short status, an optional
 * case number and the AufnNr, TP4aObjektId, Typ and VKZ identifiers.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class Log_Nachrichten
    {
        [MaxLength(15)]
        [Column(TypeName = "VARCHAR(15) NULL")]
        public string? AufnNr { get; set; }
        /// <summary>
        /// Unlike FileNr and LfdNr, FallNr is nullable, so a log row can exist without a case.
        /// </summary>
        public int? FallNr { get; set; }
        public int FileNr { get; set; }
        public int LfdNr { get; set; }

        /// <summary>
        /// This column is two characters wide, like LfdNrGfall in KAIN_INKA_Kopf, so values copied
        /// between the two fit.
        /// </summary>
        [MaxLength(2)]
        [Column(TypeName = "VARCHAR(2) NULL")]
        public string? LfdNrGFall { get; set; }
        public DateTime? Startzeit { get; set; }
        public short? Status { get; set; }

        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? TP4aObjektId { get; set; }

        [MaxLength(6)]
        [Column(TypeName = "VARCHAR(6) NULL")]
        public string? Typ { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "VARCHAR(2) NULL")]
        public string? VKZ { get; set; }
    }
}
