/*
 * Diagnosis kinds with no explicit values, so each member takes its position from 0 to 21. The
 * numeric suffixes in the names are not the values: ETL_Hauptdiagnose_05 is 8. Inserting or
 * reordering members shifts the value of every later member.
 */
namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    public enum tEvrara301DiagnoseType
    {
        BDG_Behandlungsdiagnose_01,
        BDG_SekundaerDiagnose_02,
        DAU_Nachfolgediagnose_03,
        DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04,
        EAD_Aufnahmediagnose_01,
        EAD_SekundaerDiagnoseAufnahme_02,
        EAD_Einweisungsdiagnose_03,
        EAD_SekundaerDiagnoseEinweisung_04,
        ETL_Hauptdiagnose_05,
        ETL_SekundaerDiagnose_06,
        FAB_Diagnose_02,
        FAB_SekundaerDiagnose_03,
        FAB_ZusatzschluesselDiagnose_04,
        FAB_SekundaerDiagnoseZusatzschluessel_05,
        NDG_Nebendiagnose_01,
        NDG_SekundaerDiagnose_02,
        PVT_Hauptdiagnose_02,
        PVT_Sekundaerdiagnose_03,
        PVT_Nebendiagnose_04,
        PVT_NSekundaerdiagnose_025,
        RZA_Ueberweisungsdiagnose_05,
        RZA_SekundaerDiagnose_06,
    }
}
