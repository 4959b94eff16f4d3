using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.17 OKN – Orphakennnummer Seltene Erkrankungen
    /// </summary>
    public class tEvrara301SegmentOKN : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// ENTL-Segment
        /// </summary>
        [ForeignKey(nameof(ENTL))]
        public Guid? EntlMessageId { get; set; }
        /// <summary>
        /// Orpha numbers attach only to ENTL messages and may vary in length. StringLength caps
        /// them at 6 characters, for example "560".
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }

        /// <summary>
        /// 1    Orphakennnummer Char Variable R z.B. 560 für Kraniosynostose
        /// </summary>
        [StringLength(6)]
        [Required]
        public string OrphaKennnummer_01 { get; set; }
    }
}
