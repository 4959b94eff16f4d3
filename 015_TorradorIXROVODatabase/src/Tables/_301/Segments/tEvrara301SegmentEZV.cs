/*
 * One single-fee line: a fee code, a two-character explanation code, an optional free text, a
 * count, an optional treatment day and an optional fee-sum-relevant share. All values are stored
 * as strings with length limits, so counts and amounts are text and are not checked as numbers.
 * The row can belong to an AMBO message, a ZAAO message, both or neither, through two independent
 * nullable keys.
 */
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// The Required strings reject null and, under the default RequiredAttribute setting, also
    /// empty strings. StringLength caps each value. For example, a four-character Anzahl_04 such as
    /// "1000" fails its three-character limit.
    /// </summary>
    public class tEvrara301SegmentEZV
        : tEvraraAbstractGuidTable
    {
        #region FKs
        // FK
        [ForeignKey(nameof(AMBO))]
        public Guid? AmboMessageId { get; set; }

        // FK
        [ForeignKey(nameof(ZAAO))]
        public Guid? ZaaoMessageId { get; set; }

        // NavProp
        public virtual tEvrara301AMBO? AMBO { get; set; }

        // NavProp
        public virtual tEvrara301ZAAO? ZAAO { get; set; }
        #endregion

        #region Einzelverguetung_01
        /// <summary>
        /// Einzelverguetung_01
        /// (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string Einzelverguetung_01 { get; set; }
        #endregion Einzelverguetung_01

        #region EinzelverguetungErlaeuterung_02
        /// <summary>
        /// EinzelverguetungErlaeuterung_02
        /// (an2)
        /// </summary>
        [Required]
        [StringLength(2)]
        public string EinzelverguetungErlaeuterung_02 { get; set; }
        #endregion EinzelverguetungErlaeuterung_02

        #region EinzelverguetungTexterlaeuterung_03
        /// <summary>
        /// EinzelverguetungTexterlaeuterung_03
        /// (an70)
        /// </summary>
        [StringLength(70)]
        public string? EinzelverguetungTexterlaeuterung_03 { get; set; }
        #endregion EinzelverguetungTexterlaeuterung_03

        #region Anzahl_04
        /// <summary>
        /// Anzahl_04
        /// (an3)
        /// </summary>
        [Required]
        [StringLength(3)]
        public string Anzahl_04 { get; set; }
        #endregion Anzahl_04

        #region TagDerBehandlung_05
        /// <summary>
        /// TagDerBehandlung_05
        /// (an8)
        /// </summary>
        [StringLength(8)]
        public string? TagDerBehandlung_05 { get; set; }
        #endregion TagDerBehandlung_05

        #region HonorarsummenrelvanterAnteil_06
        /// <summary>
        /// HonorarsummenrelvanterAnteil_06
        /// (an8)
        /// </summary>
        [StringLength(8)]
        public string? HonorarsummenrelvanterAnteil_06 { get; set; }
        #endregion HonorarsummenrelvanterAnteil_06
    }
}
