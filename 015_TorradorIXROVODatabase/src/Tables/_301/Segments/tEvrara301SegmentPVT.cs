using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.11 PVT – Prüfverfahren
    /// </summary>
    public class tEvrara301SegmentPVT : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// PVV-Segment
        /// </summary>        
        [ForeignKey(nameof(PVV))]
        public Guid? PvvSegmentId { get; set; }
        /// <summary>
        /// Review text rows belong to a PVV segment. All four diagnosis links below point to
        /// tEvrara301Diagnose and are optional.
        /// </summary>
        public virtual tEvrara301SegmentPVV? PVV { get; set; }

        /// <summary>
        /// 1    Prüfv. Text    Char    256    R
        /// </summary>
        [StringLength(256)]
        [Required]
        public string PrüfvVText_01 { get; set; }

        /// <summary>
        /// 2    Hauptdiagnose    Text    1...70    O
        /// </summary>
        [ForeignKey(nameof(Hauptdiagnose_02))]
        public Guid? Hauptdiagnose_02_Id { get; set; }
        /// <summary>
        /// Main diagnosis link; each link carries its own ForeignKey so EF Core does not merge
        /// them.
        /// </summary>
        public virtual tEvrara301Diagnose? Hauptdiagnose_02 { get; set; }

        /// <summary>
        /// 3    Sekundaerdiagnose    Text    1...56    O
        /// </summary>
        [ForeignKey(nameof(Sekundaerdiagnose_03))]
        public Guid? Sekundaerdiagnose_03_Id { get; set; }
        /// <summary>
        /// Secondary diagnosis paired with the main diagnosis in field 2.
        /// </summary>
        public virtual tEvrara301Diagnose? Sekundaerdiagnose_03 { get; set; }

        /// <summary>
        /// 4    Nebendiagnose    Text    1...70    O
        /// </summary>
        [ForeignKey(nameof(Nebendiagnose_04))]
        public Guid? Nebendiagnose_04_Id { get; set; }
        /// <summary>
        /// Secondary-diagnosis link for the Nebendiagnose, independent of fields 2 and 3.
        /// </summary>
        public virtual tEvrara301Diagnose? Nebendiagnose_04 { get; set; }

        /// <summary>
        /// 5    Sekundaerdiagnose    Text    1...56    O
        /// </summary>        
        [ForeignKey(nameof(NSekundaerdiagnose_025))]
        public Guid? NSekundaerdiagnose_025_Id { get; set; }
        /// <summary>
        /// Secondary diagnosis paired with field 4; renaming the navigation requires renaming the
        /// nameof reference too.
        /// </summary>
        public virtual tEvrara301Diagnose? NSekundaerdiagnose_025 { get; set; }
    }
}
