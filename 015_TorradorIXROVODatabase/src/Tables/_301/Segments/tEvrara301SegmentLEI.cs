using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.20 LEI – Leistungsdaten
    /// </summary>
    public class tEvrara301SegmentLEI : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// AMBO-Nachricht
        /// </summary>        
        [ForeignKey(nameof(AMBO))]
        public Guid? AmboMessageId { get; set; }
        /// <summary>
        /// Service rows attach only to AMBO messages here; the key is optional.
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }

        /// <summary>
        /// 1    Leistungsart    Char    2    R
        /// </summary>
        [StringLength(2)]
        [Required]
        public string Leistungsart_01 { get; set; }

        /// <summary>
        /// 2    Leistungsschluessel    Char    20    R
        /// </summary>
        [StringLength(20)]
        [Required]
        public string Leistungsschluessel_02 { get; set; }

        /// <summary>
        /// 3    Leistungstag    Dat    8    O    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        public string? Leistungstag_03 { get; set; }
    }
}
