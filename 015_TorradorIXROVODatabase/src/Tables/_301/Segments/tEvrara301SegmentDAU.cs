using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// DAU segment: dates held as 8-character YYYYMMDD strings, with up to two diagnoses linked by
    /// nullable keys.
    /// </summary>
    public class tEvrara301SegmentDAU
        : tEvraraAbstractGuidTable
    {
        #region Aufnahmetag_01
        /// <summary>
        /// Aufnahmetag_01
        /// Schlüssel, Erläuterung:
        /// (entspricht Feld 01 im Satzabschnitt AUF)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string Aufnahmetag_01 { get; set; }
        #endregion Aufnahmetag_01

        #region Id
        /// <summary>
        /// Id is declared here even though the class derives from tEvraraAbstractGuidTable.
        /// </summary>
        public Guid Id { get; set; }
        #endregion Id

        #region Entlassungstag_02
        /// <summary>
        /// Entlassungstag_02
        /// Schlüssel, Erläuterung:
        /// (entspricht Feld 01 im Satzabschnitt ENTL)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string Entlassungstag_02 { get; set; }
        #endregion Entlassungstag_02

        #region Navigation Properties
        /// <summary>
        /// Optional. A null value means no follow-up diagnosis was sent.
        /// </summary>
        [ForeignKey(nameof(Nachfolgediagnose_03))]
        public Guid? Nachfolgediagnose_03_Id { get; set; }
        public virtual tEvrara301Diagnose? Nachfolgediagnose_03 { get; set; }
        [ForeignKey(nameof(SekundaerDiagnoseArbeitsunfaehigkeit_04))]
        public Guid? SekundaerDiagnoseArbeitsunfaehigkeit_04_Id { get; set; }
        public virtual tEvrara301Diagnose? SekundaerDiagnoseArbeitsunfaehigkeit_04 { get; set; }

        /// <summary>
        /// Either ENTL or VERL may own this segment. Both are modelled as optional.
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }
        public virtual tEvrara301VERL? VERL { get; set; }
        #endregion

        #region ArbeitsunfaehigkeitBegruendetAb_05
        /// <summary>
        /// ArbeitsunfaehigkeitBegruendetAb_05
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Format: YYYYMMDD ab diesem Tag würde Arbeitsunfähigkeit bestehen.
        /// </summary>
        [StringLength(8)]
        public string? ArbeitsunfaehigkeitBegruendetAb_05 { get; set; }
        #endregion ArbeitsunfaehigkeitBegruendetAb_05

        #region Beatmungsstunden_06
        /// <summary>
        /// Beatmungsstunden_06
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Gesamt-Zahl der Beatmungsstunden bei der Verschlüsselung maschineller Beatmung:
        /// Format nnnn Stunden (an4)
        /// </summary>
        [StringLength(4)]
        public string? Beatmungsstunden_06 { get; set; }
        #endregion Beatmungsstunden_06
    }
}
