/*
 * An EAD row has no data fields of its own. It links up to four diagnosis rows, each through its
 * own nullable key, and can belong to one AUFN message through AufnMessageId.
 */
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// EAD segment: four optional diagnosis links. Each is a separate foreign key that
    /// tEvrara301Diagnose matches through InverseProperty.
    /// </summary>
    public class tEvrara301SegmentEAD
        : tEvraraAbstractGuidTable
    {
        #region Navigation Properties
        /// <summary>
        /// tEvrara301Diagnose names these navigations through nameof in its InverseProperty
        /// attributes. A renamed navigation here must therefore match there, or the pairing breaks.
        /// </summary>
        [ForeignKey(nameof(Aufnahmediagnose_01))]
        public Guid? Aufnahmediagnose_01_Id { get; set; }
        public virtual tEvrara301Diagnose? Aufnahmediagnose_01 { get; set; }
        [ForeignKey(nameof(SekundaerDiagnoseAufnahme_02))]
        public Guid? SekundaerDiagnoseAufnahme_02_Id { get; set; }
        public virtual tEvrara301Diagnose? SekundaerDiagnoseAufnahme_02 { get; set; }
        [ForeignKey(nameof(Einweisungsdiagnose_03))]
        public Guid? Einweisungsdiagnose_03_Id { get; set; }
        public virtual tEvrara301Diagnose? Einweisungsdiagnose_03 { get; set; }
        [ForeignKey(nameof(SekundaerDiagnoseEinweisung_04))]
        public Guid? SekundaerDiagnoseEinweisung_04_Id { get; set; }
        public virtual tEvrara301Diagnose? SekundaerDiagnoseEinweisung_04 { get; set; }
        #endregion

        /// <summary>
        /// A null AufnMessageId leaves this EAD row unattached to any AUFN message.
        /// </summary>
        [ForeignKey(nameof(AUFN))]
        public Guid? AufnMessageId { get; set; }
        public virtual tEvrara301AUFN? AUFN { get; set; }
    }
}
