using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.7 IFA- Informationsaustausch
    /// </summary>
    public class tEvrara301SegmentIFA : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// KANT-Nachricht
        /// </summary>
        [ForeignKey(nameof(KANT))]
        public Guid? KantMessageId { get; set; }
        /// <summary>
        /// The parent is either KANT or KHIN; both keys are optional.
        /// </summary>
        public virtual tEvrara301KANT? KANT { get; set; }

        /// <summary>
        /// KHIN-Nachricht
        /// </summary>
        [ForeignKey(nameof(KHIN))]
        public Guid? KhinMessageId { get; set; }
        /// <summary>
        /// IFT rows reference this segment through IfaMessageId, which fills the IFTs collection
        /// below.
        /// </summary>
        public virtual tEvrara301KHIN? KHIN { get; set; }

        /// <summary>
        /// IFT-Segmente
        /// </summary>
        public virtual List<tEvrara301SegmentIFT>? IFTs { get; set; }

        /// <summary>
        /// 1    Aufnahmetag Dat 8    R    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        [Required]
        public string Aufnahmetag_01 { get; set; }

        /// <summary>
        /// 2    Art der Information Char    5    R   <Menüreferenznummer XXX>- <Wert XX>
        /// </summary> 
        [StringLength(5)]
        [Required]
        public string ArtDerInformation_02 { get; set; }

        /// <summary>
        /// 3    Datum Erklärung    Dat    8     O  Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        public string? DatumErklaerung_03 { get; set; }
    }
}
