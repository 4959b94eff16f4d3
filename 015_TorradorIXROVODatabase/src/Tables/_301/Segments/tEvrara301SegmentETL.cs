using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// ETL discharge segment. It has a required main diagnosis, an optional secondary diagnosis and
    /// any number of NDG secondary-diagnosis segments.
    /// </summary>
    public class tEvrara301SegmentETL
        : tEvraraAbstractGuidTable
    {
        #region FKs
        // FK
        [ForeignKey(nameof(ENTL))]
        public Guid? EntlMessageId { get; set; }

        // NavProp
        public virtual tEvrara301ENTL? ENTL { get; set; }

        /// <summary>
        /// Null until loaded or assigned. Code iterating it must handle null as well as an empty
        /// list.
        /// </summary>
        public virtual List<tEvrara301SegmentNDG>? NDGs { get; set; }
        #endregion FKs

        #region Navigation Properties
        /// <summary>
        /// Non-nullable key, so every ETL row needs a main diagnosis row before saving.
        /// </summary>
        [Required]
        [ForeignKey(nameof(Hauptdiagnose_05))]
        public Guid Hauptdiagnose_05_Id { get; set; }
        /// <summary>
        /// Matched by tEvrara301Diagnose.ETL_Hauptdiagnose_05. The setting of DiagnoseType and
        /// ParentId on that diagnosis is not shown to happen automatically.
        /// </summary>
        public virtual tEvrara301Diagnose Hauptdiagnose_05 { get; set; }
        /// <summary>
        /// Optional secondary code for the main diagnosis.
        /// </summary>
        [ForeignKey(nameof(SekundaerDiagnose_06))]
        public Guid? SekundaerDiagnose_06_Id { get; set; }
        public virtual tEvrara301Diagnose? SekundaerDiagnose_06 { get; set; }
        #endregion

        #region TagDerEntlassungVerlegung_01
        /// <summary>
        /// TagDerEntlassungVerlegung_01
        /// Schlüssel, Erläuterung:
        /// Format: YYYYMMDD
        /// Hintergrund: Laut Vorgabe des § 301 SGB V ist das Entlassungsdatum einzugeben. Im Datenaustausch wird hierzu der Tag der Entlassung bzw. Verlegung verwendet.
        /// Grundsätzlich ist der am 301-Datensatz beteiligte Rechnungssteller für die Angabe des Datums des
        /// Entlassungstages bzw. Verlegungstages zuständig.
        /// (an8)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string TagDerEntlassungVerlegung_01 { get; set; }
        #endregion

        #region EntlassungVerlegungUhrzeit_02
        /// <summary>
        /// EntlassungVerlegungUhrzeit_02
        /// Schlüssel, Erläuterung:
        /// Die Schlüssel werden in den technischen Hinweisen und Erläuterungen beschrieben.
        /// (entspricht Feld 02 im Satzabschnitt VER)
        /// </summary>
        [Required]
        [StringLength(4)]
        public string EntlassungVerlegungUhrzeit_02 { get; set; }
        #endregion

        #region EntlassungVerlegungGrund_03
        /// <summary>
        /// EntlassungVerlegungGrund_03
        /// Schlüssel, Erläuterung:
        ///
        /// Gemäß den Vorgaben des § 301 SGB V sind die Entlassungs- bzw.
        /// Verlegungsgründe nach § 301 Absatz 3 Satz 1 Nummer 2 SGB V in Verbindung mit § 301 Absatz 3 Satz 1 Nummer 3 in der Fassung des Vertrages nach § 112 SGB V i. V. m Anlage 3a zum Vertrag nach § 112 SGB V zu verwenden.
        /// Die genannten Entlassungs- bzw. Verlegungsabschlüsse gelten für den Teildatensatz Krankenhaus.
        /// Für den Teildatensatz Entbindungspfleger / Hebamme sowie für den Teildatensatz zur Geburtserlaubnis müssen dagegen für den 301-Datensatz die Inhalte des jeweils zulässigen Rechnungsbelegs zugrunde gelegt und diese im Rahmen des 301-Datensatzes gekennzeichnet werden.
        /// (an3; mit Schlüsselverzeichnis)
        /// </summary>
        [Required]
        [StringLength(3)]
        public string EntlassungVerlegungGrund_03 { get; set; }
        #endregion

        #region Fachabteilung_04
        /// <summary>
        /// Fachabteilung_04
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V sind die Fachabteilungsschlüssel nach § 301 Absatz 3 Satz 1 Nummer 3 SGB V zu verwenden, die auch in § 21 Absatz 2 Satz 3 KHEntgG zur Abrechnung mit den
        /// Krankenkassen zu verwenden sind. Ferner sind die Angaben zur Teilnahme an der Notfallversorgung gemäß § 2 Absatz 1 der Vereinbarung für reguläre ambulante Operationen nach §115b Absatz 1 Satz 9 SGB V i. V. m.
        /// Anlage 4 zu § 39 Absatz 3 KHEntgG zu beachten.
        /// Bei Fallzusammenführungen ist die „führende“ Fachabteilung nach § 2 Absatz 2 der Fallpauschalenvereinbarung anzugeben.
        ///
        /// Seit 2012 gilt gemäß dem Vertrag zum Datenaustausch jedoch abweichend, dass die Fachabteilung des Falles im Satzabschnitt EAF bzw. KTR angegeben werden muss.
        /// Sollte also in einem Fall, der mit einer Fallzusammenführung endete, die Fachabteilung aus dem Status bis zum Vortag der Behandlung, bzw. die aus der Fallzuführung abgelösten Teilaufenthalt Eingang finden, so muss diese hier im Satzabschnitt ETL bereitgestellt werden.
        /// In allen in dieser Datensatzbeschreibung enthaltenen Verschlüsselungen der Fachabteilung, wie in Satzabschnitt EAV, KTR, ENT, NDG, SZI, FAB, ETL müssen stets die im jeweiligen
        /// Datensatzabschnitt angegebenen Fachabteilungen angegeben werden. Nach welchem Verfahren die Mitberechnung von Kosten und Leistungen erfolgt, ist in § 2 Absatz 2 und 3 der Fallpauschalenvereinbarung geregelt.
        /// Der ETL-Teilsatz einer Fallzusammenführung ist entsprechend dem AUF-Teilsatz der abgebenden Fachabteilung übermitteln.
        /// </summary>
        [Required]
        [StringLength(4)]
        public string Fachabteilung_04 { get; set; }
        #endregion

        #region IKDerAufnehmendenInstitution_07
        /// <summary>
        /// IKDerAufnehmendenInstitution_07
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V ist das IK nach § 294 Absatz 3 Satz 2 SGB V zu verwenden. (an9)
        /// „999999999“ kodiert „Institution unbekannt“.
        /// </summary>
        [StringLength(9)]
        public string? IKDerAufnehmendenInstitution_07 { get; set; }
        #endregion
    }
}
