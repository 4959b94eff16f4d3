using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.10 IBE – Vorgangsnummern bei Textüberweisung
    /// </summary>
    public class tEvrara301SegmentIBE : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// AMBO-Nachricht
        /// </summary>
        [ForeignKey(nameof(AMBO))]
        public Guid? AmboMessageId { get; set; }
        /// <summary>
        /// Transfer case numbers belong to either an AMBO or an ENTL message; both keys are
        /// nullable.
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }

        /// <summary>
        /// ENTL-Nachricht
        /// </summary>
        [ForeignKey(nameof(ENTL))]
        public Guid? EntlMessageId { get; set; }
        /// <summary>
        /// Nullable like the AMBO key; which parent is set depends on the message the segment came
        /// in.
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }

        /// <summary>
        /// 1    ID Meldebestaetigung VERM Char    10   R  ID bei Verordnungsmanagement, Muss-Element
        /// </summary>
        [StringLength(10)]
        [Required]
        public string IDMeldebestaetigung_01 { get; set; }

        /// <summary>
        /// 2    Hash-String Char    512    R  Meldebestaetigung-ID + ID der Textüberweisung
        /// </summary>
        [StringLength(512)]
        [Required]
        public string HashString_02 { get; set; }

        /// <summary>
        /// 3 Produktzuordnung Int 2 R Wird von KK angegeben, damit EVRARA wenigerProduktversionen braucht, Muss-Element
        /// </summary>
        [Range(0, 99)]
        [Required]
        public int Produktzuordnung_03 { get; set; }

        /// <summary>
        /// 4    Hashwert Char    64    R     SHA-Verschlusselung 512-Bit Code 
        /// </summary>
        [StringLength(64)]
        [Required]
        public string Hashwert_04 { get; set; }
    }
}
