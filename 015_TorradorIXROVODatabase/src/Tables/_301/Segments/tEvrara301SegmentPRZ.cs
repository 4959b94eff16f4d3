using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.18 PRZ – Prozedur
    /// </summary>
    public class tEvrara301SegmentPRZ : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// AMBO-Nachricht
        /// </summary>
        [ForeignKey(nameof(AMBO))]
        public Guid? AmboMessageId { get; set; }
        /// <summary>
        /// Procedures attach to AMBO messages through an optional key.
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }

        /// <summary>
        /// 1    Prozedur    Text 1…6 R Operationsschluessel nach ICHI
        /// </summary>
        [ForeignKey(nameof(Prozedur_01))]
        public Guid? Prozedur_01_Id { get; set; }
        /// <summary>
        /// Nullable although the field is marked R, so a missing procedure is stored as null rather
        /// than rejected here.
        /// </summary>
        public virtual tEvrara301Operation? Prozedur_01 { get; set; }

        /// <summary>
        /// 2    Prozedurentag    Dat    8    R    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        [Required]
        public string Prozedurentag_02 { get; set; }

        /// <summary>
        /// 3    Lebendspende    Char    1    O
        /// </summary>
        [StringLength(1)]
        public string? Lebendspende_03 { get; set; }
    }
}
