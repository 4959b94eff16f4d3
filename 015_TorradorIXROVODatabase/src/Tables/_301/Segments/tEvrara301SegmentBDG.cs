using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    public class tEvrara301SegmentBDG
        : tEvraraAbstractGuidTable
    {
        #region Navigation Properties
        /// <summary>
        /// Required non-nullable key. Every BDG must point at a treatment diagnosis row before it
        /// is saved.
        /// </summary>
        [Required]
        [ForeignKey(nameof(Behandlungsdiagnose_01))]
        public Guid Behandlungsdiagnose_01_Id { get; set; }
        /// <summary>
        /// Paired with tEvrara301Diagnose.BDG_Behandlungsdiagnose_01 through InverseProperty on the
        /// diagnosis side.
        /// </summary>
        public virtual tEvrara301Diagnose Behandlungsdiagnose_01 { get; set; }
        /// <summary>
        /// Optional second diagnosis. A null key means the message had no secondary code.
        /// </summary>
        [ForeignKey(nameof(SekundaerDiagnose_02))]
        public Guid? SekundaerDiagnose_02_Id { get; set; }
        public virtual tEvrara301Diagnose? SekundaerDiagnose_02 { get; set; }
        #endregion

        #region FKs
        // FK
        [ForeignKey(nameof(AMBO))]
        public Guid? AmboMessageId { get; set; }

        // NavProp
        public virtual tEvrara301AMBO? AMBO { get; set; }
        #endregion

        #region Diagnoseart_03
        /// <summary>
        /// Diagnoseart_03
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V ist die Diagnoseart nach § 17 Absatz 1 KHEntgG bzw. § 21 Absatz 2 Satz 6 Nummer 4 KHEntgG zu verwenden, die für Zwecke der Abrechnung mit den Krankenkassen zu verwenden ist.
        /// In anderen Fällen (z.B. bei Datenübermittlungen an die Regierungspräsidien bzw. an das InEK) können die dort für die Erfüllung gesetzlicher Aufgaben bzw. für die Weiterentwicklung des
        /// G-DRG-Systems definierten Diagnoseartenschlüssel abweichen.
        /// an1 (mit Schlüsselverzeichnis)
        /// </summary>
        [Required]
        [StringLength(1)]
        public string  Diagnoseart_03 { get; set; }
        #endregion Diagnoseart_03

        #region Teammitgliedsidentifikation_04
        /// <summary>
        /// Teammitgliedsidentifikation_04
        /// Schlüssel, Erläuterung:
        /// IKNR BSNR, LANR Format: n9
        /// (an10 lt. CM3-Fassung Version 3.2 v. 28.02.2005)
        /// Entspricht der Angabe im Feld Teammitgliedsnummer_10 des Übergabedatensatzes
        /// </summary>
        [StringLength(9)]
        public string? Teammitgliedsidentifikation_04 { get; set; }
        #endregion Teammitgliedsidentifikation_04

        #region StandortnummerBetriebsstaettennummer_05
        /// <summary>
        /// StandortnummerBetriebsstaettennummer_05
        /// Schlüssel, Erläuterung:
        /// Betriebsstätten-Nummer nach Abrechnungsvordruck „Belegärztliche Erklärung“ Format: n9 oder Standortnummer des Krankenhauses nach § 8 KHEntgG
        /// (an9 )
        /// </summary>
        [StringLength(9)]
        public string? StandortnummerBetriebsstaettennummer_05 { get; set; }
        #endregion StandortnummerBetriebsstaettennummer_05

        #region FachabteilungHSA_06
        /// <summary>
        /// FachabteilungHSA_06
        /// Schlüssel, Erläuterung:
        ///
        /// Fachabteilung:
        /// Gemäß den Vorgaben des § 301 SGB V ist die Fachabteilung nach § 301 Absatz 3 Satz 1 Nummer 3 SGB V zu verwenden, die auch in § 21 Absatz 2 Satz 3 KHEntgG zur Abrechnung mit den
        /// Krankenkassen zu verwenden ist.
        /// Ferner sind die Angaben zur „Teilnahme an der Notfallversorgung“ gemäß Anlage 4 zu § 39 Absatz 3 KHEntgG zu beachten.
        ///
        /// Hilfs-Schlüssel für Medizinische Module (HSA)
        /// Für die Datenübermittlung gemäß § 5 der Fallpauschalenvereinbarung für eine Reanimation sind die Hilfs-Schlüssel gemäß Anlage 3.1 des OPS zu verwenden. Diese sind mit 8- und 9-_beginnend mit Gültigkeit ab dem 9._August 2014 verschlüsselt.
        /// Für den Fall, dass mehrere medizinische Module dieser Anlage zeitgleich auftreten, sind auch bis zu drei Verschlüsselungen möglich z. B. „801“, „9 01“ oder „902“.
        ///
        /// 8 90 Koronarangiografie, 8 91 Bypass-Operation, 8 92 Herzklappenoperation, 8 93 Implantation eines Kardioverter-Defibrillators (ICD), 8 94 diagnostische und interventionelle Bronchoskopie, 89 5 Lungenvolumenreduktion, 896 Gesichtshautbehandlung mithilfe Laser, 8 98 Mastoidektomie mit Cochlea-Implantat, 899 Minimalinvasive Herzklappenintervention, 9 01 Neuartige minimalinvasive Eingriffe bei Wirbelkörperfrakturen.
        ///
        /// Das Feld Fachabteilung kann alle im Kapitel 9 des OPS definierten erweiterten Funktionen- bzw. Hilfskodes enthalten.
        /// (an4; mit Schlüsselverzeichnis)
        /// </summary>
        [StringLength(4)]
        public string? FachabteilungHSA_06 { get; set; }
        #endregion FachabteilungHSA_06

        #region ErsterTagMitbehandlungStandort_07
        /// <summary>
        /// ErsterTagMitbehandlungStandort_07
        /// Schlüssel, Erläuterung:
        /// Gibt das Datum des ersten Tages an, an dem der jeweilige Standort an der Behandlung teilnimmt.
        /// Beginnend mit der Datenlieferung für das Jahr 2009 ist dieses Feld bei allen Sonderentgelten zu füllen.
        /// Die Regelung des § 11 Sonderentgeltvereinbarung stellt auf den jeweils nach Teilnehmer angegebenen Wert ab (hier § 10 Absatz 5 und § 301 SGB V), sodass mit dem Übergabedatensatz jeweils Format: YYYYMMDD
        /// Tage pro Teilnehmer bzw. die jeweils mit einem Teilnehmer ausgeführten Prozeduren übermittelt werden müssen. (an8; nur für ausgewählte Sonderentgelte)
        /// </summary>
        [StringLength(8)]
        public string? ErsterTagMitbehandlungStandort_07 { get; set; }
        #endregion ErsterTagMitbehandlungStandort_07
    }
}
