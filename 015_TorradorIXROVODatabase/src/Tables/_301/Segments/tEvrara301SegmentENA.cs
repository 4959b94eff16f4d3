using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// ENA charge segment. Amounts, counts and points are kept as strings in message form and are
    /// not parsed. For example, Entgeltbetrag_08 holds up to 10 characters such as 001234.56 as
    /// text. Sums therefore need explicit conversion.
    /// </summary>
    public class tEvrara301SegmentENA
        : tEvraraAbstractGuidTable
    {
        #region Entgeltart_01
        /// <summary>
        /// Entgeltart_01
        /// Schlüssel, Erläuterung:
        /// Die Schlüssel werden in der Entgeltartenschlüsselliste geführt.
        /// (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string Entgeltart_01 { get; set; }
        #endregion Entgeltart_01

        #region ZusatzkennzeichenEbm_02
        /// <summary>
        /// ZusatzkennzeichenEbm_02
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Bei Abrechnung nach EBM: Zusatzkennzeichen gemäß EBM-Bestimmung gemäß KBV-Anlage 2, Abschnitt Abrechnungserläuterung, OPS-Eintrag-, 
        /// EBM-Zusatzkennzeichen
        /// Zusatzkennzeichen erläutern die abgerechneten Leistungen.
        /// Bei Abrechnung nach GOÄ: Abrechenergänzung nach § 4 GOÄ oder § 6 GOÄ
        /// Format: „NNN“
        /// (an3)
        /// </summary>
        [StringLength(3)]
        public string? ZusatzkennzeichenEbm_02 { get; set; }
        #endregion ZusatzkennzeichenEbm_02

        #region Abrechnungsbegruendung_03
        /// <summary>
        /// Abrechnungsbegruendung_03
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Die für die Abrechnung anzugebenden Gründe bzw. Hinweise werden im EBM bzw. in der GOÄ geführt (z. B. Anmeldedatum, Genehmigungsnummer).
        /// (70an max.)
        /// </summary>
        [StringLength(70)]
        public string? Abrechnungsbegruendung_03 { get; set; }
        #endregion Abrechnungsbegruendung_03

        #region InHonorarsummeFuerPauschaleEnthalten_04
        /// <summary>
        /// InHonorarsummeFuerPauschaleEnthalten_04
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// “1” --> enthalten bei Pauschalen (an1)
        /// </summary>
        [StringLength(1)]
        public string? InHonorarsummeFuerPauschaleEnthalten_04 { get; set; }
        #endregion InHonorarsummeFuerPauschaleEnthalten_04

        #region TagDerBehandlung_05
        /// <summary>
        /// TagDerBehandlung_05
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string TagDerBehandlung_05 { get; set; }
        #endregion TagDerBehandlung_05

        #region Punktzahl_06
        /// <summary>
        /// Punktzahl_06
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an6)
        /// </summary>
        [StringLength(6)]
        public string? Punktzahl_06 { get; set; }
        #endregion Punktzahl_06

        #region Punktwert_07
        /// <summary>
        /// Punktwert_07
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an8)
        /// </summary>
        [StringLength(8)]
        public string? Punktwert_07 { get; set; }
        #endregion Punktwert_07

        #region Entgeltbetrag_08
        /// <summary>
        /// Entgeltbetrag_08
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// JJJJnn.nn
        /// (an10)
        /// </summary>
        [Required]
        [StringLength(10)]
        public string Entgeltbetrag_08 { get; set; }
        #endregion Entgeltbetrag_08

        #region Entgeltanzahl_09
        /// <summary>
        /// Entgeltanzahl_09
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an3)
        /// </summary>
        [Required]
        [StringLength(3)]
        public string Entgeltanzahl_09 { get; set; }
        #endregion Entgeltanzahl_09

        #region Doppeluntersuchung_10
        /// <summary>
        /// Doppeluntersuchung_10
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an1)
        /// </summary>
        [StringLength(1)]
        public string? Doppeluntersuchung_10 { get; set; }
        #endregion Doppeluntersuchung_10

        #region Teammitgliedsidentifikation_11
        /// <summary>
        /// Teammitgliedsidentifikation_11
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// NR BSNR, LANR
        /// (an9)
        /// </summary>
        [StringLength(9)]
        public string? Teammitgliedsidentifikation_11 { get; set; }
        #endregion Teammitgliedsidentifikation_11

        #region Teamebene_12
        /// <summary>
        /// Teamebene_12
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an2)
        /// </summary>
        [StringLength(2)]
        public string? Teamebene_12 { get; set; }
        #endregion Teamebene_12

        #region GennummerCodiert_13
        /// <summary>
        /// GennummerCodiert_13
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an12)
        /// </summary>
        [StringLength(12)]
        public string? GennummerCodiert_13 { get; set; }
        #endregion GennummerCodiert_13

        #region AnzahlGennummer_14
        /// <summary>
        /// AnzahlGennummer_14
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an3)
        /// </summary>
        [StringLength(3)]
        public string? AnzahlGennummer_14 { get; set; }
        #endregion AnzahlGennummer_14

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
    }
}
