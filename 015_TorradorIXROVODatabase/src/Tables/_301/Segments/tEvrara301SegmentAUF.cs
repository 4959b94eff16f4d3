using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// Admission segment AUF. All values stay as fixed-width strings exactly as sent in the
    /// message, including dates, times and weights. No parsing or range check happens here, so
    /// something like month 13 is stored as given.
    /// </summary>
    public class tEvrara301SegmentAUF
        : tEvraraAbstractGuidTable
    {
        #region Navigation Properties
        /// <summary>
        /// Optional link to the admission message that owns this segment.
        /// </summary>
        public virtual tEvrara301AUFN? AUFN { get; set; }
        #endregion

        #region Aufnahmetag_01
        /// <summary>
        /// Aufnahmetag_01
        /// Schlüssel, Erläuterung:
        /// Format: YYYYMMDD (jjjjmmtt)
        /// </summary>
        [Required]
        [StringLength(8)]
        public string Aufnahmetag_01 { get; set; }
        #endregion Aufnahmetag_01

        #region Aufnahmeuhrzeit_02
        /// <summary>
        /// Aufnahmeuhrzeit_02
        /// Schlüssel, Erläuterung:
        /// Die Schlüssel werden in den technischen Hinweisen und Erläuterungen beschrieben.
        /// Format: hhmm
        /// Die Schlüssel werden in den technischen Hinweisen und Erläuterungen beschrieben.
        /// </summary>
        [Required]
        [StringLength(4)]
        public string Aufnahmeuhrzeit_02 { get; set; }
        #endregion Aufnahmeuhrzeit_02

        #region Aufnahmegrund_03
        /// <summary>
        /// Aufnahmegrund_03
        /// Schlüssel, Erläuterung:
        ///
        /// (1) Vollstationäre Fallart
        /// 0101 Krankenhausbehandlung, vollstationär
        /// 0105 Stationäre Entbindung
        /// 0106 Teilstationäre Fallart bei Fallzusammenführung nach § 2 Absatz 2 der Fallpauschalenvereinbarung (Parallelfall)
        ///
        /// (2) Teilstationär nach § 115a Absatz 3 SGB V
        /// 0110 Aufnahme zur Durchführung einer nicht unter § 115b SGB V fallenden ambulanten Operation in einem zugelassenen Krankenhaus
        /// (§ 115a Absatz 3 SGB V)
        /// 0111 Aufnahme in Ausnahmefällen bei Entfernung zwischen Wohnung und Krankenhaus von mehr als 30 Kilometern
        /// (§ 115a Absatz 2, 2. Alt. SGB V)
        /// 0112 Aufnahme zur Entnahme von Organen und Geweben
        /// (§ 115a Absatz 2, 1.Alt. SGB V)
        /// 0113 Aufnahme zur Klärung der Voraussetzungen für eine Krankenhausbehandlung
        /// (§ 115a Absatz 2, 3. Alt. SGB V)
        ///
        /// (3) Teilstationäre Sondertatbestände im Sinne der Fallpauschalenvereinbarung
        /// Bei der Aufnahme aus Notfallgründen handelt es sich immer um einen vollstationären Fall.
        /// Der Notfall ist dann mit dem Aufnahmeanlass „0180 Notfall aus Sicht des Krankenhauses“ zu verschlüsseln.
        /// Diese Fälle werden in der Regel der teilstationären Fallart 0160 „Stundenfall“ zugeordnet.
        /// Falls die Notfallbehandlung, unabhängig von der voraussichtlichen Verweildauer, auf der teilstationären Fachabteilung medizinisch notwendig ist, wird der Aufnahmegrund „0112
        /// Aufnahme zur Entnahme von Organen und Geweben“ verschlüsselt.
        /// Patienten, die im Zusammenhang mit einer Mutter-Kind-Einrichtung oder aufgrund einer Notaufnahme aufgenommen werden, jeweils aufgrund von Operationen nach § 115b SGB V, erhalten als Aufnahmegrund „0113 Aufnahme zur Klärung der Voraussetzungen für eine
        /// Krankenhausbehandlung“.
        /// Teilstationäre Sonderfälle, die einem teilstationären Fall im Sinne der Fallpauschalenvereinbarung bzgl. Vergütung, Verweildauerstatistik und Datenlieferung gleichgestellt sind:
        /// 0191 Abgeschlossene vorstationäre Diagnostik
        /// 0192 Patientenaufnahme im Erstattungsverfahren nach § 18 Absatz 3 SGB V (ausländischer Sozialversicherungsnachweis)
        /// </summary>
        [Required]
        [StringLength(4)]
        public string Aufnahmegrund_03 { get; set; }
        #endregion Aufnahmegrund_03

        #region Fachabteilung_04
        /// <summary>
        /// Fachabteilung_04
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V sind die Fachabteilungsschlüssel nach § 301 Absatz 3 Satz 1 Nummer 3 SGB V zu verwenden, die auch in § 21 Absatz 2 Satz 3 KHEntgG zur Abrechnung mit den Krankenkassen zu verwenden sind.
        /// Ferner sind die Angaben zur Teilnahme an der Notfallversorgung gemäß Anlage 4 zu § 39 Absatz 3 KHEntgG zu beachten.
        /// (an4; mit Schlüsselverzeichnis)
        /// </summary>
        [Required]
        [StringLength(4)]
        public string Fachabteilung_04 { get; set; }
        #endregion Fachabteilung_04

        #region VoraussichtlicheDauerDerKHBehandlung_05
        /// <summary>
        /// VoraussichtlicheDauerDerKHBehandlung_05
        /// Schlüssel, Erläuterung:
        /// TTTT HH MM Format: nnnn ttnn
        /// (Tage, Stunden, Minuten)
        /// Befinden sich im 8stelligen Datum jedoch keinerlei Daten, d.h. sind nur Nullen eingesetzt, so ist kein voraussichtliches Entlassungsdatum bekannt.
        /// Soll ein Stundenfall verschlüsselt werden, ist im Feld Tage „0000“, im Feld Stunden „02“ und im Feld Minuten „00“ einzugeben.
        /// Soll ein Voraufenthalt in der ICU verschlüsselt werden, dann erfolgt die Eingabe in den Felder Tage, Stunden und Minuten entsprechend der tatsächlichen Liegezeit (in Tagen, Stunden, Minuten) in der ICU.
        /// Soll ein Fall verschlüsselt werden, der sowohl einen Stundenfall-Anteil als auch einen Tagesfall-Anteil haben kann, wird der Aufnahmegrund „0130“ bzw. „0150“ in der Datensatzart 301 im Satzabschnitt AUF genannt und im Feld voraussichtliche Liegedauer „0000 02 00“ angegeben.
        /// </summary>
        [Required]
        [StringLength(8)]
        public string VoraussichtlicheDauerDerKHBehandlung_05 { get; set; }
        #endregion VoraussichtlicheDauerDerKHBehandlung_05

        #region ArztnummerDesEinweisendenArztes_06
        /// <summary>
        /// ArztnummerDesEinweisendenArztes_06
        /// Schlüssel, Erläuterung:
        /// Vorgaben des § 301 SGB V:
        /// (an9)
        /// Die Pflichtangabe bezieht sich auf die LANR der Person bzw. den Verantwortlichen, der den Patienten in das Krankenhaus eingewiesen hat.
        /// </summary>
        [StringLength(9)]
        public string? ArztnummerDesEinweisendenArztes_06 { get; set; }
        #endregion ArztnummerDesEinweisendenArztes_06

        #region BetriebstaettennummerDesEinweisendenArztes_07
        /// <summary>
        /// BetriebstaettennummerDesEinweisendenArztes_07
        /// Schlüssel, Erläuterung:
        /// Vorgaben des § 301 SGB V: (an9)
        /// Die Pflichtangabe bezieht sich auf die BSNR der Stätte, in der der Patient eingewiesen wurde.
        /// </summary>
        [StringLength(9)]
        public string? BetriebstaettennummerDesEinweisendenArztes_07 { get; set; }
        #endregion BetriebstaettennummerDesEinweisendenArztes_07

        #region IKDesVeranlassendenKrankenhauses_08
        /// <summary>
        /// IKDesVeranlassendenKrankenhauses_08
        /// Schlüssel, Erläuterung:
        /// Vorgaben:
        /// § 301 SGB V (an9)
        /// </summary>
        [StringLength(9)]
        public string? IKDesVeranlassendenKrankenhauses_08 { get; set; }
        #endregion IKDesVeranlassendenKrankenhauses_08

        #region VeranlassendeStelleBeiNotfallaufnahme_09
        /// <summary>
        /// VeranlassendeStelleBeiNotfallaufnahme_09
        /// Schlüssel, Erläuterung:
        /// Vorgaben des § 301 SGB V: (an30)
        /// </summary>
        [StringLength(30)]
        public string? VeranlassendeStelleBeiNotfallaufnahme_09 { get; set; }
        #endregion VeranlassendeStelleBeiNotfallaufnahme_09

        #region ZahnarztnummerDesEinweisendenZahnarztes_10
        /// <summary>
        /// ZahnarztnummerDesEinweisendenZahnarztes_10
        /// Schlüssel, Erläuterung:
        /// Vorgaben des § 301 SGB V: (an9)
        /// Die Pflichtangabe bezieht sich auf die Zahnarztnummer der Person, die den Patienten in das Krankenhaus eingewiesen hat.
        /// </summary>
        [StringLength(9)]
        public string? ZahnarztnummerDesEinweisendenZahnarztes_10 { get; set; }
        #endregion ZahnarztnummerDesEinweisendenZahnarztes_10

        #region Aufnahmegewicht_11
        /// <summary>
        /// Aufnahmegewicht_11
        /// Schlüssel, Erläuterung:
        /// Format: GGGGG Gramm
        /// Hierbei handelt es sich um Hilfsangaben für die Abrechenbarkeit.
        /// Das Aufnahmegewicht ist gemessen in Gramm anzugeben und es ist mit führenden Nullen
        /// zu belegen.
        /// </summary>
        [StringLength(5)]
        public string? Aufnahmegewicht_11 { get; set; }
        #endregion Aufnahmegewicht_11
    }
}
