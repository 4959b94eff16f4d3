using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// ENT charge segment, owned by either a RECH or a ZAHL message through separate nullable keys.
    /// </summary>
    public class tEvrara301SegmentENT
        : tEvraraAbstractGuidTable
    {
        #region Entgeltart_01
        /// <summary>
        /// Entgeltart_01
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V ist der Entgeltschlüssel nach § 301 Absatz 3 Satz 1 Nummer 2 SGB V bzw. § 21 Absatz 2 Satz 3 KHEntgG zu verwenden.
        /// Diese Verschlüsselung gilt für den Teildatensatz Krankenhaus.
        ///
        /// Für den Teildatensatz Entbindungspfleger / Hebamme sowie für den Teildatensatz zur Geburtserlaubnis bzw. für Begleitpersonen müssen die Inhalte des jeweils zulässigen Rechnungsbeleges zu Grunde gelegt und diese im Rahmen des Datensatzes 301 gekennzeichnet werden.
        ///  (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string Entgeltart_01 { get; set; }
        #endregion Entgeltart_01

        #region Entgeltbetrag_02
        /// <summary>
        /// Entgeltbetrag_02
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Format JJJJnn.nn; an10 entnommen aus GKV-CM1 v.3.2 vom 28.02.2005.
        /// (an10)
        /// </summary>
        [Required]
        [StringLength(10)]
        public string Entgeltbetrag_02 { get; set; }
        #endregion Entgeltbetrag_02

        #region AbrechungVon_03
        /// <summary>
        /// AbrechungVon_03
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Bei tageweiser Abrechnung Format = JJJJMMTT
        /// (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string AbrechungVon_03 { get; set; }
        #endregion AbrechungVon_03

        #region AbrechungBis_04
        /// <summary>
        /// AbrechungBis_04
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string AbrechungBis_04 { get; set; }
        #endregion AbrechungBis_04

        #region Entgeltanzahl_05
        /// <summary>
        /// Entgeltanzahl_05
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Gesamt-Zahl der Entgelt-Anzahl gibt an, wie viele Behandlungen während des Status mit dieser Position berechnet wurden.
        /// (en5)
        /// </summary>
        [Required]
        [StringLength(5)]
        public string Entgeltanzahl_05 { get; set; }
        #endregion Entgeltanzahl_05

        #region TageOhneBerechnungBehandlung_06
        /// <summary>
        /// TageOhneBerechnungBehandlung_06
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V: (an3)
        /// </summary>
        [StringLength(3)]
        public string? TageOhneBerechnungBehandlung_06 { get; set; }
        #endregion TageOhneBerechnungBehandlung_06

        #region TagDerWundheilung_07
        /// <summary>
        /// TagDerWundheilung_07
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// Format: YYYYMMDD (n8)
        /// </summary>
        [StringLength(8)]
        public string? TagDerWundheilung_07 { get; set; }
        #endregion TagDerWundheilung_07

        #region FKs
        /// <summary>
        /// Both keys are nullable, and nothing here enforces that exactly one is set.
        /// </summary>
        [ForeignKey(nameof(RECH))]
        public Guid? RechMessageId { get; set; }
        [ForeignKey(nameof(ZAHL))]
        public Guid? ZahlMessageId { get; set; }
        #endregion FKs

        #region Navigation Properties
        /// <summary>
        /// Paired with RechMessageId and ZahlMessageId through the ForeignKey attributes above.
        /// </summary>
        public virtual tEvrara301RECH? RECH { get; set; }
        public virtual tEvrara301ZAHL? ZAHL { get; set; }
        #endregion
    }
}
