using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// One diagnosis row that can hang under any of several segment kinds (BDG, DAU, EAD, ETL, FAB,
    /// NDG, PVT, RZA). Each owning segment holds its own foreign key to this row, so the row itself
    /// carries no typed foreign key per parent. ParentId and DiagnoseType together record which
    /// parent and which slot it fills.
    /// </summary>
    public class tEvrara301Diagnose
        : tEvraraAbstractGuidTable
    {
        #region Diagnoseschluessel_01

        /// <summary>
        /// Required with a maximum of 9 characters. EF Core maps this to a non-null column of that
        /// length, so a longer code fails on save rather than being cut.
        /// </summary>
        [Required]
        [StringLength(9)]
        public string  Diagnoseschluessel_01 { get; set; }

        #endregion

        #region Lokalisation_02 (an1)

        /// <summary>
        /// A single character; null when the message carries no localisation.
        /// </summary>
        [StringLength(1)]
        public string? Lokalisation_02 { get; set; }

        #endregion

        #region Diagnosensicherheit_03 (an1)

        /// <summary>
        /// A single character; null when the message gives no certainty marker.
        /// </summary>
        [StringLength(1)]
        public string? Diagnosensicherheit_03 { get; set; }

        #endregion

        /// <summary>
        /// Says which inverse navigation below the row belongs to. Readers can then find the parent
        /// without probing every navigation.
        /// </summary>
        [Required]
        public tEvrara301DiagnoseType DiagnoseType { get; set; }

        /// <summary>
        /// The Id of the owning segment. It is not mapped as a foreign key, so the database does
        /// not check it against any table. Keep it consistent with DiagnoseType by hand.
        /// </summary>
        [Required]
        public Guid ParentId { get; set; }

        #region Inverse Navigation Properties

        /// <summary>
        /// Each pair of InverseProperty lines ties one navigation here to one named foreign key on
        /// the segment. EF Core needs them because a segment points at this type more than once.
        /// Without them it could not tell, for example, Behandlungsdiagnose_01 from
        /// SekundaerDiagnose_02. A given row is expected to have only one of these set.
        /// </summary>
        [InverseProperty(nameof(tEvrara301SegmentBDG.Behandlungsdiagnose_01))]
        public virtual tEvrara301SegmentBDG? BDG_Behandlungsdiagnose_01 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentBDG.SekundaerDiagnose_02))]
        public virtual tEvrara301SegmentBDG? BDG_SekundaerDiagnose_02 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentDAU.Nachfolgediagnose_03))]
        public virtual tEvrara301SegmentDAU? DAU_Nachfolgediagnose_03 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentDAU.SekundaerDiagnoseArbeitsunfaehigkeit_04))]
        public virtual tEvrara301SegmentDAU? DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentEAD.Aufnahmediagnose_01))]
        public virtual tEvrara301SegmentEAD? EAD_Aufnahmediagnose_01 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentEAD.SekundaerDiagnoseAufnahme_02))]
        public virtual tEvrara301SegmentEAD? EAD_SekundaerDiagnoseAufnahme_02 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentEAD.Einweisungsdiagnose_03))]
        public virtual tEvrara301SegmentEAD? EAD_Einweisungsdiagnose_03 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentEAD.SekundaerDiagnoseEinweisung_04))]
        public virtual tEvrara301SegmentEAD? EAD_SekundaerDiagnoseEinweisung_04 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentETL.Hauptdiagnose_05))]
        public virtual tEvrara301SegmentETL? ETL_Hauptdiagnose_05 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentETL.SekundaerDiagnose_06))]
        public virtual tEvrara301SegmentETL? ETL_SekundaerDiagnose_06 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentFAB.Diagnose_02))]
        public virtual tEvrara301SegmentFAB? FAB_Diagnose_02 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentFAB.SekundaerDiagnose_03))]
        public virtual tEvrara301SegmentFAB? FAB_SekundaerDiagnose_03 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentFAB.ZusatzschluesselDiagnose_04))]
        public virtual tEvrara301SegmentFAB? FAB_ZusatzschluesselDiagnose_04 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentFAB.SekundaerDiagnoseZusatzschluessel_05))]
        public virtual tEvrara301SegmentFAB? FAB_SekundaerDiagnoseZusatzschluessel_05 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentNDG.Nebendiagnose_01))]
        public virtual tEvrara301SegmentNDG? NDG_Nebendiagnose_01 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentNDG.SekundaerDiagnose_02))]
        public virtual tEvrara301SegmentNDG? NDG_SekundaerDiagnose_02 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentPVT.Hauptdiagnose_02))]
        public virtual tEvrara301SegmentPVT? PVT_Hauptdiagnose_02 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentPVT.Sekundaerdiagnose_03))]
        public virtual tEvrara301SegmentPVT? PVT_Sekundaerdiagnose_03 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentPVT.Nebendiagnose_04))]
        public virtual tEvrara301SegmentPVT? PVT_Nebendiagnose_04 { get; set; }
        /// <summary>
        /// The target name NSekundaerdiagnose_025 must match the PVT member exactly. nameof makes a
        /// rename on either side fail at compile time.
        /// </summary>
        [InverseProperty(nameof(tEvrara301SegmentPVT.NSekundaerdiagnose_025))]
        public virtual tEvrara301SegmentPVT? PVT_NSekundaerdiagnose_025 { get; set; }

        [InverseProperty(nameof(tEvrara301SegmentRZA.Ueberweisungsdiagnose_05))]
        public virtual tEvrara301SegmentRZA? RZA_Ueberweisungsdiagnose_05 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentRZA.SekundaerDiagnose_06))]
        public virtual tEvrara301SegmentRZA? RZA_SekundaerDiagnose_06 { get; set; }

        #endregion Inverse Navigation Properties
    }

    /// <summary>
    /// One procedure row, shared by the FAB and PRZ segments in the same way tEvrara301Diagnose is
    /// shared. On insert, tEvrara301OperationInterceptor fills ParentId and OperationType from
    /// whichever navigation below is set.
    /// </summary>
    public class tEvrara301Operation
        : tEvraraAbstractGuidTable
    {
        #region Prozedurenschluessel_01
        /// <summary>
        /// Prozedurenschluessel_01
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V sind die Prozedurenschlüssel nach dem Amtlichen Schlüsselverzeichnis des jeweils gültigen OPS in Verbindung mit dem jeweils gültigen Operationenschlüssel nach § 295 Absatz 1 Satz 3 und Absatz 2a in der Fassung des Vertrages nach § 115 Absatz 1 SGB V
        /// zu verwenden.
        /// Dies betrifft auch Prozedurenschlüssel, die für das Entgeltsystem nicht relevant sind und die in der sogenannten „Sonderkapitelliste“ in Anlage 2 zum Vertrag zur Anwendung der Pauschalen im Rahmen des DRG-Systems Version 2023 aufgeführt sind bzw. die nach § 1 Absatz 2 des Vertrages zur Anwendung der Bewertungsrelationen Version
        /// 2023 (OPS 6-200 bis 8-98h)ausgeschlossen sind.
        /// Fünfstelliger OPS ohne Code für die Lokalisation oder Einzelkomponente (1 Stelle) beziehungsweise Komponentenverknüpfung (Anlage 2.3.4, Buchstabe D, Nummer 15 der Vertragsfassung für Anhang 9 (Verfahren zur Zuweisung der Datensatzart 301), Stand der dort genannten
        /// Vertragsfassung: 27. April 2010).
        /// Die Definition für Prozedurenschlüssel ableitet sich wie folgt:
        /// Der aktuelle Operationen- und Prozedurenschlüssel enthält auf der 4. alphanumerischen Stelle einen Code zur Beschreibung der Lokalisation im Rahmen des Art des Eingriffs oder für die Beschreibung von Einzelkomponenten.(an6; mit Schlüsselverzeichnis) (maximal 11 Stellen)
        /// </summary>
        [Required]
        [StringLength(11)]
        public string Prozedurenschluessel_01 { get; set; }
        #endregion Prozedurenschluessel_01

        #region Lokalisation_02
        /// <summary>
        /// Lokalisation_02
        /// Schlüssel, Erläuterung:
        /// Kodierkonventionen für Körperstellen sind im OPS im Kapitel 5 „Operationen am Verdauungstrakt (5-39-5-469)“ Einführung beschrieben.
        /// Es sind nur die im Schlüsselverzeichnis in Kapitel 5 angegebenen Lokalisationsziffern zulässig.im Einzelnen die Kodierkonvention für Körperstellen, die ab dem aktuellen
        /// OPS in Kapitel 5 festgelegt wurden.
        /// Diese Konvention gilt für die Ziffern 39-46 und 49-55.
        /// Die jeweils zweite Stelle ist nur durch den Buchstaben B für das Bauchfell („Peritoneum“) und die Ziffer 0 für die Wand von Hohl- bzw. Darmorganen zulässig. Die dritte Stelle kodiert die Körperregion.
        /// Nachfolgend Beispiele der hierbei
        /// verwendeten Lokalisationen:
        /// 0 – ohne Angabe einer Lokalisation
        /// 1 – proximaler/präduodenal/präpapillär/Zervix
        /// 2- Corpus
        /// 3- distal (exkl. Zervix)
        /// 4- tubulär
        /// 5- hepatisch
        /// 6- Treitz’ Band (Duodenojejunalflexur)/Analkanal
        /// 7- Kolon sigmoideum
        /// 8- transversum (exkl. hepatische/splenische Flexur)
        /// 9- gesamtes Organ (ab 3-terminales Ileum (fakultativ 2-))
        /// </summary>
        [StringLength(1)]
        public string? Lokalisation_02 { get; set; }
        #endregion Lokalisation_02

        #region Navigation Properties
        /// <summary>
        /// These three InverseProperty links separate the three FAB foreign keys that all point at
        /// this type.
        /// </summary>
        [InverseProperty(nameof(tEvrara301SegmentFAB.Operation_07))]
        public virtual tEvrara301SegmentFAB? FAB_Operation_07 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentFAB.Zusatzschluessel1Operation_08))]
        public virtual tEvrara301SegmentFAB? FAB_Zusatzschluessel1Operation_08 { get; set; }
        [InverseProperty(nameof(tEvrara301SegmentFAB.Zusatzschluessel2Operation_09))]
        public virtual tEvrara301SegmentFAB? FAB_Zusatzschluessel2Operation_09 { get; set; }
        /// <summary>
        /// No InverseProperty here. EF Core pairs this link by convention, so it works only while
        /// PRZ has a single reference to this type.
        /// </summary>
        public virtual tEvrara301SegmentPRZ? PRZ_Prozedur_01 { get; set; }

        #endregion

        /// <summary>
        /// Set by the interceptor on insert from the first parent navigation found. It is left at
        /// its default when no parent navigation is set.
        /// </summary>
        [Required]
        public tEvrara301OperationType OperationType { get; set; }

        /// <summary>
        /// Not a database foreign key. The interceptor copies it from the parent's Id, so the
        /// parent's Id must already be set when the parent is attached.
        /// </summary>
        [Required]
        public Guid ParentId { get; set; }
    }
}
