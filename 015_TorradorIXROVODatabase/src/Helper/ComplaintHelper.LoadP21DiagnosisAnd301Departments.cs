/*
 * Fills a case's diagnosis and department collections from warehouse and billing tables and
 * derives its length-of-stay figures. LoadP21Diagnosis rebuilds the diagnosis list from warehouse
 * case and diagnosis rows. Load301Departments rebuilds the department list from "Aufenthalt"
 * care-rate rows. It passes each row, with running totals held by ref, to
 * CalculateTEvraraDepartment. It then adjusts the stay total and writes LOS, LeaveDays and
 * NotPaidDays onto the case. Both methods clear their collection before filling it, so a repeated
 * call replaces entries instead of duplicating them.
 */
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables.Extensions;
using Torrador.IXROVO.Database.Views;
using System.Collections.Concurrent;

namespace Torrador.IXROVO.Database.Helper
{
    public static partial class ComplaintHelper
    {
        /// <summary>
        /// Lädt Diagnosen für einen P21-Fall basierend auf DWH-Daten.
        /// </summary>
        /// <param name="dbContext">Der Datenbankkontext.</param>
        /// <param name="newCase">Der neue Fall.</param>
        /// <param name="caseIdImport">Die Import-ID des Falls.</param>
        private static void LoadP21Diagnosis(IXROVOAppDbContext dbContext, tEvraraCase newCase, int caseIdImport)
        {
            // The list is emptied first, so a case whose query returns no rows ends up with no
            // diagnoses.
            newCase.tEvraraDiagnoses.Clear();

            ArgumentNullException.ThrowIfNull(dbContext.tDwhFall);
            ArgumentNullException.ThrowIfNull(dbContext.tDwhDiagnose);

            // The rows are joined on the four key columns. The left join is followed by a null
            // check on dwhDiagnose, so cases without diagnoses drop out. The case filter compares
            // auto_fallId with caseIdImport only after the projection.
            foreach (var item in from f in dbContext.tDwhFall
                                 join d in dbContext.tDwhDiagnose on new { f.key_Ik, f.key_EntlJahr, f.key_EntlStandort, f.key_FallNr }
                                 equals new { d.key_Ik, d.key_EntlJahr, d.key_EntlStandort, d.key_FallNr } into fd
                                 from dwhDiagnose in fd.DefaultIfEmpty()
                                 select new
                                 {
                                     dwhFall = f,
                                     dwhDiagnose
                                 } into i
                                 where i.dwhFall != null && i.dwhDiagnose != null
                                 select new tEvraraDiagnosis
                                 {
                                     // Addition and DeptCode have no source here and stay null.
                                     // key_LfdNr is cast to int for SeqNum.
                                     CaseID = i.dwhFall.auto_fallId,
                                     SeqNum = (int)i.dwhDiagnose.key_LfdNr,
                                     Code = i.dwhDiagnose.Diagnose,
                                     DiagType = i.dwhDiagnose.DiagnArt,
                                     Loc = i.dwhDiagnose.DiagnLokalisation,
                                     Addition = null,
                                     DeptCode = null
                                 }
                                 into d
                                 where d.CaseID == caseIdImport
                                 select d)
            {
                newCase.tEvraraDiagnoses.Add(item);
            }
        }

        /// <summary>
        /// Lädt Fachabteilungsdaten für einen 301-Fall basierend auf den Pflegesätzen.
        /// </summary>
        /// <param name="dbContext">Der Datenbankkontext.</param>
        /// <param name="case301">Der 301-Fall.</param>
        /// <param name="newCase">Der neue Fall.</param>
        private static void Load301Departments(IXROVOAppDbContext dbContext, v301Case case301, tEvraraCase newCase)
        {
            // These locals carry running state between the loop calls through ref and the return
            // value.
            var hasDepartment = false;
            var isPsych = false;
            var losCalc = 0;
            var daysNotPaid = 0;
            var leaveDays = 0;
            var lastIharId = string.Empty;
            var lastSepDate = DateTime.MinValue;

            try
            {
                ArgumentNullException.ThrowIfNull(dbContext.Pflegesaetze);

                var pflegesatzQuery = from p in dbContext.Pflegesaetze
                                      where p.Fallnr == case301.CaseIDImport && p.RechnungsNr == "Aufenthalt"
                                      select p;

                // With no stay rows, LOScalculated comes from CalculateLos. The loop below then
                // never runs, so hasDepartment stays false and LOS is later written as 0.
                if (!pflegesatzQuery.Any())
                {
                    newCase.LOScalculated = newCase.CalculateLos();
                }

                // The collection is cleared before the query is enumerated, so stale departments
                // never mix with new ones.
                newCase.tEvraraDepartments.Clear();
                var departments = from pf in pflegesatzQuery
                                  select new tEvraraDepartment
                                  {
                                      SeqNum = pf.lfdNr,
                                      EntryDate = pf.vonDatum,
                                      SepDate = pf.bisDatum,
                                      DeptCode = pf.AbtID,
                                      LOS = pf.Anzahl,
                                      LeaveDays = pf.AnzahlOhne.GetValueOrDefault((short)0)
                                  };

                foreach (var ab in departments)
                {
                    // The returned flag is fed back into the next call, so later rows see whether
                    // an earlier department was found.
                    hasDepartment = CalculateTEvraraDepartment(newCase, ab, hasDepartment, ref isPsych, ref losCalc, ref leaveDays, ref daysNotPaid, ref lastIharId, ref lastSepDate);
                }

                if (hasDepartment && !isPsych)
                {
                    // One day is added when any department exists and the case was not flagged
                    // psychiatric; for example, a total of 5 becomes 6.
                    losCalc++;
                }

                // This check reads all care-rate rows of the case, not only "Aufenthalt" ones. The
                // adjustment runs only without department 0001 or 0002 and with zero leave days.
                if (!dbContext.Pflegesaetze.Any(p => p.Fallnr == case301.CaseIDImport && (p.AbtID == "0001" || p.AbtID == "0002")) && leaveDays == 0)
                {
                    // - Vereinbarung was berechnete Verweildauer und Lieferung im Fall diff. mach (Kompensation)
                    ArgumentNullException.ThrowIfNull(dbContext.Entgelte);
                    // Invoice numbers are grouped with "st" removed; for example, "R1" and "R1st"
                    // share the key "R1" with count 2. The loop below then skips "R1" and every
                    // number containing "st".
                    var invoiceNumbers = dbContext.Entgelte
                        .Where(e => e.Fallnr == newCase.CaseIDImport)
                        .GroupBy(e => e.RechnungsNr.Replace("st", ""))
                        .Where(g => g.Count() > 1)
                        .Select(g => g.Key);

                    foreach (var entgelt in dbContext.Entgelte.Where(e => e.Fallnr == newCase.CaseIDImport && !e.RechnungsNr.Contains("st") && !invoiceNumbers.Contains(e.RechnungsNr)))
                    {
                        if (entgelt.TageOhneBerechnung.HasValue)
                        {
                            daysNotPaid = entgelt.TageOhneBerechnung.Value;
                        }

                        losCalc -= daysNotPaid;

                        // The total is clamped at zero; for example, 3 minus 5 unpaid days gives
                        // 0, not -2.
                        if (losCalc < 0)
                        {
                            losCalc = 0;
                        }
                    }
                }

                // LOS is always overwritten. LeaveDays and NotPaidDays change only when positive,
                // so a zero keeps the case's earlier value.
                newCase.LOS = losCalc;
                if (leaveDays > 0)
                {
                    newCase.LeaveDays = leaveDays;
                }
                if (daysNotPaid > 0)
                {
                    newCase.NotPaidDays = daysNotPaid;
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the console and rethrown with its original stack.
                Console.WriteLine(ex);
                throw;
            }
        }
    }
}
