/*
 * Loads one imported hospital case by its import id from the case table, together with its
 * diagnoses, procedures, invoiced fees and department stays, and then post-processes the result in
 * place. The child rows are matched to the case by hospital identifier, discharge site, hospital
 * case number and discharge year. After loading, the result is passed in a fixed order to
 * HandleEntgeltbereiche, an optional fee DRG override for psychiatric cases, department-type
 * derivation, FeeHelper.SplitFees, and either a length-of-stay calculation or
 * DepartmentHelper.CalculateDepartments. A missing case yields null with no post-processing.
 */
using System;
using Torrador.IXROVO.Database.Tables;
using System.Linq;
using System.Threading.Tasks;
using System.Dynamic;
using System.Collections.Immutable;
using System.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Torrador.IXROVO.Common.Constants;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.DRG;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Extensions;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Database.CustomQueryResults;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Database.Interfaces;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;

namespace Torrador.IXROVO.Database
{
    public partial class IXROVOAppDbContext : DbContext
    {
        /// <summary>
        /// Returns null when no case row has the given import id; otherwise returns the projected
        /// case after all follow-up steps have updated it.
        /// </summary>
        public async Task<OriginalP21CaseResult> GetOriginalCaseByCaseIdImport(long caseId)
        {
            // All five tables are read inside the single projection below, so each must be present
            // before the query is built.
            ArgumentNullException.ThrowIfNull(tDwhFall, nameof(tDwhFall));
            ArgumentNullException.ThrowIfNull(tDwhDiagnose, nameof(tDwhDiagnose));
            ArgumentNullException.ThrowIfNull(tDwhProzedur, nameof(tDwhProzedur));
            ArgumentNullException.ThrowIfNull(tDwhEntgeltAbg, nameof(tDwhEntgeltAbg));
            ArgumentNullException.ThrowIfNull(tDwhAbteilung, nameof(tDwhAbteilung));
            // The case is projected first and only then filtered on CaseIdImport by
            // FirstOrDefaultAsync. An empty Entgeltbereich becomes "DRG". PEPP copies DrgAbg only
            // for the PEPP, PSY or PIA areas. LeaveDays adds two day counts, treating a null as 0.
            // Only fee rows with EntgTyp "I" are taken. For a fee whose EntgArt starts with "70",
            // DeptType is its third character and DRG is everything from the fifth character on.
            // For example, "70ABCDEF" gives EntgeltTyp "DRG", DeptType "A" and DRG "CDEF". An
            // empty EntgArt gives "SUM", and any other value gives "SONST" with DeptType "0".
            var result = await tDwhFall.Select(f => new OriginalP21CaseResult
            {
                CaseIdImport = f.auto_fallId,
                IKHospital = f.key_Ik,
                IKEntlStandort = f.key_EntlStandort,
                IKHealthInsurance = f.Kasse,
                CaseIDHospital = f.key_FallNr,
                Entgeltbereich = string.IsNullOrEmpty(f.Entgeltbereich) ? "DRG" : f.Entgeltbereich,
                Sex = string.IsNullOrEmpty(f.Geschlecht) ? string.Empty : f.Geschlecht.ToUpper(),
                FirstName = f.Vorname,
                LastName = f.Nachname,
                VersichNr = f.PatientInsuranceNumber,
                DateOfBirth = f.GebDatum,
                EinwArzt = null,
                AdmMode = f.AufnGrund,
                AdmModeAddition = f.AufnGrundZusatz,
                Entry = f.AufnAnlass,
                AdmDept = f.AufnAbt,
                AdmDate = f.AufnDatum,
                SepDate = f.EntlDatum,
                SepMode = f.EntlGrund,
                SepModeAddition = f.EntlGrundZusatz,
                HMV = f.BeatmungStd,
                AdmWeight = f.AufnGewicht,
                DRG = f.DrgAbg,
                PEPP = ((new[] { "PEPP", "PSY", "PIA" }).Contains(f.Entgeltbereich)) ? f.DrgAbg : null,
                IsCanceled = false,
                ImportDate = DateTime.Now,
                AgeInYears = f.AlterJ,
                AgeInDays = f.AlterT,
                LOS = f.BelegungstageAbg,
                LeaveDays = (int)(f.TageOhneBerechn ?? 0) + (int)(f.TageAusserhKHEntgG ?? 0),
                Diagnoses = tDwhDiagnose.Where(d =>
                    d.key_Ik == f.key_Ik &&
                    d.key_EntlStandort == f.key_EntlStandort &&
                    d.key_FallNr == f.key_FallNr &&
                    (int)d.key_EntlJahr == (int)f.key_EntlJahr)
                    .Select(d => new OriginalP21DiagnosisResult
                    {
                        SeqNum = d.key_LfdNr,
                        Code = d.Diagnose,
                        DiagType = d.DiagnArt,
                        Loc = d.DiagnLokalisation,
                        Addition = null,
                        DeptCode = null
                    }).ToList(),
                Procedures = tDwhProzedur.Where(p =>
                    p.key_Ik == f.key_Ik &&
                    p.key_EntlStandort == f.key_EntlStandort &&
                    p.key_FallNr == f.key_FallNr &&
                    (int)p.key_EntlJahr == f.key_EntlJahr
                    )
                    .Select(p => new OriginalP21ProcedureResult
                    {
                        SeqNum = (int)p.key_LfdNr,
                        Code = p.Prozedur,
                        Loc = p.ProzLokalisation,
                        OPDate = p.ProzDatum
                    }).ToList(),
                Fees = tDwhEntgeltAbg.Where(e =>
                    e.key_Ik == f.key_Ik && e.key_EntlStandort == f.key_EntlStandort && e.key_FallNr == f.key_FallNr
                    && (int)e.key_EntlJahr == (int)f.key_EntlJahr && e.EntgTyp == "I").Select(e =>
                    new OriginalP21FeeResult
                    {
                        SeqNum = (int)e.key_LfdNr,
                        InvoiceIDHospital = null,
                        EntgeltArt = e.EntgArt,
                        DateFrom = null,
                        DateTo = null,
                        CountFee = e.EntgAnzahl,
                        SumFee = e.EntgBetrag,
                        DeptCode = null,
                        EntgeltTyp = (string.IsNullOrEmpty(e.EntgArt)) ? "SUM" : ((e.EntgArt.StartsWith("70")) ? "DRG" : "SONST"),
                        DeptType = (!string.IsNullOrEmpty(e.EntgArt) && e.EntgArt.StartsWith("70")) ? e.EntgArt.Substring(2, 1) : "0",
                        DRG = (!string.IsNullOrEmpty(e.EntgArt) && e.EntgArt.StartsWith("70"))
                            ? e.EntgArt.Substring(4)
                            : null
                    }).Cast<IOriginalFee>().ToList(),
                Departments = tDwhAbteilung.Where(d =>
                    d.key_Ik == f.key_Ik &&
                    d.key_EntlStandort == f.key_EntlStandort &&
                    d.key_FallNr == f.key_FallNr &&
                    (int)d.key_EntlJahr == (int)f.key_EntlJahr)
                    .Select(d => new OriginalP21DepartmentResult
                    {
                        SeqNum = (int)d.key_LfdNr,
                        EntryDate = d.DatumZugang,
                        SepDate = d.DatumAbgang,
                        DeptCode = d.Abt,
                        DeptCodeIntern = d.AbtCodeIntern,
                        LOS = 0,
                        LeaveDays = 0
                    }).Cast<IOriginalDepartment>().ToList()
            }).FirstOrDefaultAsync(f => f.CaseIdImport == caseId).ConfigureAwait(false);
            // The follow-up steps run only for a found case, because each of them reads and writes
            // fields of the result.
            if (result != null)
            {
                // This runs before the psychiatric check and the DeptType derivation, so both of
                // those see whatever this call leaves in the result and its fees.
                HandleEntgeltbereiche(result);
                // All four conditions must hold: the admission year is 2019 or later (a null
                // AdmDate fails), AdmMode is "01" or "02", the hospital case number ends with
                // "_PSY" after trimming in any letter case, and a fee list exists.
                if (result.AdmDate?.Year >= 2019 && result.AdmMode is "01" or "02" 
                    && !string.IsNullOrEmpty(result.CaseIDHospital) 
                    && result.CaseIDHospital.ToUpper().Trim().EndsWith("_PSY")
                    && result.Fees != null)
                {
                    // Spezielle Regelung für psych. Fälle aus 2019
                    // Im alten DRG war das Feld in der Entgelttabelle anders als im P21 gefüllt worden und musste entsprechen angepasst werden
                    var drg = result.DRG;
                    // Each fee gets the case-level DRG, which replaces the value parsed from its
                    // EntgArt above.
                    foreach (var fee in result.Fees)
                    {
                        fee.DRG = drg;
                    }
                }
                // The last fee with a non-empty DeptType decides the case DeptType. If there are
                // no fees or none qualifies, it falls back to "1". For example, fee DeptTypes "0"
                // then "A" give "A".
                result.DeptType = result.Fees?.LastOrDefault(f => !string.IsNullOrEmpty(f.DeptType))?.DeptType ?? "1";
                // This is awaited before the length-of-stay step, so that step sees the fee list
                // as SplitFees leaves it.
                await FeeHelper.SplitFees(this, result).ConfigureAwait(false);
                // This is true only for a non-null, empty department list. A null list goes to the
                // else branch, as a non-empty one does.
                if (result.Departments?.Any() == false)
                {
                    // With no department stays, the length of stay is computed from the case
                    // itself.
                    result.LosCalculated = result.CalculateLos();
                }
                else
                {
                    // The false argument is passed unchanged to the helper; its effect is defined
                    // there.
                    await DepartmentHelper.CalculateDepartments(this, result, false).ConfigureAwait(false);
                }
            }
            // On a match the same object is returned after in-place changes; without a match the
            // result is null.
            return result;
        }
    }
}
