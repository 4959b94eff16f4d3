/*
 * Holds one NDG row with an optional parent ETL segment, a required Nebendiagnose_01 link and an
 * optional second link, both into tEvrara301Diagnose.
 */
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.16 NDG – Nebendiagnose
    /// </summary>
    public class tEvrara301SegmentNDG : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// ETL-Segment
        /// </summary>        
        [ForeignKey(nameof(ETL))]
        public Guid? ETLMessageId { get; set; }
        /// <summary>
        /// The key is nullable, so a row may exist without an ETL segment.
        /// </summary>
        public virtual tEvrara301SegmentETL? ETL { get; set; }

        /// <summary>
        /// 1    Nebendiagnose Text …1…70 R Wert f. Nebendiagnose   
        /// </summary>
        [ForeignKey(nameof(Nebendiagnose_01))]
        [Required]
        public Guid Nebendiagnose_01_Id { get; set; }
        /// <summary>
        /// The non-nullable Guid key makes this relationship required.
        /// </summary>
        public virtual tEvrara301Diagnose Nebendiagnose_01 { get; set; }

        /// <summary>
        /// 2    Sekundaerdiagnose    Text    …1…56    O
        /// </summary>
        [ForeignKey(nameof(SekundaerDiagnose_02))]
        public Guid? SekundaerDiagnose_02_Id { get; set; }
        /// <summary>
        /// Second link into the same Diagnose table; its own ForeignKey keeps it a separate
        /// relationship from Nebendiagnose_01.
        /// </summary>
        public virtual tEvrara301Diagnose? SekundaerDiagnose_02 { get; set; }
    }
}
