using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.9 KOS - Finanzielle Abwicklung
    /// </summary>
    public class tEvrara301SegmentKOS : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// KOUB-Nachricht
        /// </summary>
        public virtual tEvrara301KOUB? KOUB { get; set; }

        /// <summary>
        /// 1    Datum der Kostenübernahme Dat    8    R    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        [Required]
        public string DatumDerKostenuebernahme_01 { get; set; }

        /// <summary>
        /// 2    Merkmal Kostenübernahme Char    4    R
        /// </summary>
        [StringLength(4)]
        [Required]
        public string MerkmalKostenuebernahme_02 { get; set; }

        /// <summary>
        /// 3    Kostenübernahme ab Dat    8    O    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        public string? KostenuebernahmeAb_03 { get; set; }

        /// <summary>
        /// 4    Kostenübernahme bis Dat    8    O    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        public string? KostenuebernahmeBis_04 { get; set; }

        /// <summary>
        /// 5    Zuzahlungstage Zuzahlung 2    O    (zwei Nachkommastellen)
        /// </summary>
        [StringLength(2)]
        public string? Zuzahlungstage_05 { get; set; }

        /// <summary>
        /// 6    Höchstbetrag je Tag Num 6 O    (zwei Nachkommastellen)
        /// </summary>
        [StringLength(6)]
        public string? HoechstbetragJeTag_06 { get; set; }        
    }
}
