/*
 * Assembles the data of one hospital case as an Original301CaseResult. Fee rows for the case are
 * first loaded into memory from Entgelte and Pflegesaetze and filtered. A single query then joins
 * Faelle with tEvraraCaseInsuranceMapping and projects the case with its diagnoses, procedures,
 * invoices, stay rows and those prepared fees. When a case is found, FeeHelper.SplitFees runs on
 * it first, then a department type is taken from the fees, and last either a length of stay is
 * computed or DepartmentHelper.CalculateDepartments is called. Both helpers receive this context
 * along with the result.
 */
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Database.CustomQueryResults;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Tables;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database
{
    public partial class IXROVOAppDbContext : DbContext
    {
        /// <summary>
        /// Returns null when no case with this id has an insurance mapping. The inner join on
        /// tEvraraCaseInsuranceMapping drops cases without a mapping, and if a case has several
        /// mappings, only the first row is used.
        /// </summary>
        public async Task<Original301CaseResult?> GetOriginal301CaseData(int caseId)
        {
            // Arrange Fees
            ArgumentNullException.ThrowIfNull(Faelle);
            ArgumentNullException.ThrowIfNull(tEvraraCaseInsuranceMapping);
            ArgumentNullException.ThrowIfNull(Diagnose);
            ArgumentNullException.ThrowIfNull(DiaTyp);
            ArgumentNullException.ThrowIfNull(Operationen);
            ArgumentNullException.ThrowIfNull(Rechnungen);
            ArgumentNullException.ThrowIfNull(Entgelte);
            ArgumentNullException.ThrowIfNull(Pflegesaetze);

            // ToList runs this query at once, so fees is an in-memory list when the case query
            // below embeds it. Each Entgelte row counts as one fee of type DRG. DeptType is the
            // third character of EntgeltArt when it starts with "70", otherwise "0", so "70123456"
            // gives "1".
            var fees = Entgelte
                    .Where(e => e.Fallnr == caseId)
                    .Select(e => new Original301FeeResult()
                    {
                        SeqNum = e.lfdNr,
                        InvoiceIDHospital = e.RechnungsNr,
                        EntgeltArt = e.EntgeltArt,
                        DateFrom = e.vonDatum,
                        DateTo = e.bisDatum,
                        CountFee = 1,
                        SumFee = e.EUROBetrag,
                        DeptCode = string.Empty,
                        EntgeltTyp = "DRG",
                        DeptType = !string.IsNullOrEmpty(e.EntgeltArt) && e.EntgeltArt.StartsWith("70") ? e.EntgeltArt.Substring(2, 1) : "0",
                        DRG = e.EntgeltNr
                    })
                    .ToList();
            // Adds the case's Pflegesaetze rows, leaving out those with RechnungsNr "Aufenthalt",
            // which become Departments further down. Their SeqNum is shifted by 1000, so lfdNr 3
            // becomes 1003 and stays above any Entgelte number below 1000. Their DeptType is
            // empty, so they are passed over when result.DeptType is chosen.
            fees = fees
                    .Concat(
                        Pflegesaetze
                            .Where(p => p.Fallnr == caseId && p.RechnungsNr != "Aufenthalt")
                            .Select(p => new Original301FeeResult()
                            {
                                SeqNum = p.lfdNr + 1000,
                                InvoiceIDHospital = p.RechnungsNr,
                                EntgeltArt = p.EntgeltArt,
                                DateFrom = p.vonDatum,
                                DateTo = p.bisDatum,
                                CountFee = p.Anzahl,
                                SumFee = p.EUROBetrag,
                                DeptCode = p.AbtID,
                                EntgeltTyp = p.Typ,
                                DeptType = string.Empty,
                                DRG = string.Empty
                            })
                        ).ToList();
            // These fee codes are dropped wherever they appear in the list.
            fees = fees
                .Where(f => !(f.EntgeltArt == "99999999"
                             || f.EntgeltArt == "47120001"
                             || f.EntgeltArt == "47120002"))
                .ToList();

            // Entry is "V" when EinwIKZ is non-blank and differs from IKZnr, else "G" when
            // AufnGrund (null read as "01") is "06", else "N" when AufnAnlass (null read as "01")
            // is "07", "27" or "47", else "E". Without DRGRg, DRG takes the first EntgeltNr, in
            // order, among Entgelte rows whose RechnungsNr lacks a leading "st" and occurs once
            // after removing "st": "R1" and "stR1" both become "R1" and drop out, while a lone
            // "R2" stays. Diagnoses need a DiaTyp row for their Typ, with a null Typ matching typ
            // 0.
            var result = await Faelle
                .Join(
                      tEvraraCaseInsuranceMapping,
                      f => f.Fallnr,
                      cim => cim.FallNr,
                      (f, cim) => new
                      {
                          Fall = f,
                          ZielIK = cim.ZielIK
                      })
                .Select(arg => new Original301CaseResult()
                {
                    CaseIdImport = arg.Fall.Fallnr,
                    IKHospital = arg.Fall.IKZnr,
                    IKEntlStandort = "00",
                    IKHealthInsurance = arg.ZielIK,
                    CaseIDHospital = arg.Fall.Aufnahmenr,
                    Sex = arg.Fall.Geschlecht,
                    FirstName = arg.Fall.Vorname,
                    LastName = arg.Fall.Nachname,
                    VersichNr = arg.Fall.VersichNr,
                    DateOfBirth = arg.Fall.GeburtDat,
                    EinwArzt = arg.Fall.EinwArzt,
                    AdmMode = arg.Fall.AufnGrund,
                    AdmModeAddition = arg.Fall.AufnAnlass,
                    Entry = !string.IsNullOrEmpty(arg.Fall.EinwIKZ!.Trim()) && arg.Fall.EinwIKZ != arg.Fall.IKZnr
                        ? "V"
                        : (arg.Fall.AufnGrund ?? "01") == "06"
                            ? "G"
                            : new[]
                            {
                                "07",
                                "27",
                                "47"
                            }.Contains(arg.Fall.AufnAnlass ?? "01")
                                ? "N"
                                : "E",
                    AdmDept = arg.Fall.AufnFachAbt,
                    AdmDate = arg.Fall.AufnahmeDat,
                    SepDate = arg.Fall.EntlassDat,
                    SepMode = arg.Fall.EntlassGrund,
                    SepModeAddition = arg.Fall.EntlassAU,
                    HMV = arg.Fall.Beatmungsstunden,
                    AdmWeight = arg.Fall.Aufnahmegewicht,
                    DRG = !string.IsNullOrEmpty(arg.Fall.DRGRg)
                        ? arg.Fall.DRGRg
                        : 
                        Entgelte
                            .Where(e => e.Fallnr == caseId && !e.RechnungsNr.StartsWith("st")
                                && !Entgelte
                                    .Where(e2 => e2.Fallnr == caseId)
                                    .GroupBy(e2 => e2.RechnungsNr.Replace("st", ""))
                                    .Where(group => group.Count() > 1)
                                    .Select(group => group.Key)
                                    .Contains(e.RechnungsNr.Replace("st", "")))
                            .OrderBy(e => e.EntgeltNr)
                            .Select(e => e.EntgeltNr)
                            .FirstOrDefault(),
                    PEPP = arg.Fall.PeppRg,
                    IsCanceled = arg.Fall.storniert,
                    ImportDate = arg.Fall.UpdateDat,
                    Entgeltbereich = !string.IsNullOrEmpty(arg.Fall.PeppRg)
                        ? "PEPP"
                        : arg.Fall.AufnFachAbt!.StartsWith("29")
                            ? "PSY"
                            : arg.Fall.AufnFachAbt!.StartsWith("30")
                                ? "PSY"
                                : arg.Fall.AufnFachAbt!.StartsWith("31")
                                    ? "PSY"
                                    : "DRG",
                    Debitors = string.Empty,
                    VersichStatus = arg.Fall.VersichStatus,
                    CardBis = arg.Fall.CardBis,
                    Diagnoses =
                        Diagnose
                            .Where(d => d.Fallnr == caseId)
                            .Join(DiaTyp, d => d.Typ.GetValueOrDefault(), dt => dt.typ, (d, dt) => new
                            {
                                d = d,
                                dt = dt
                            })
                            .Select(group => new Original301DiagnosisResult()
                            {
                                CaseIDImport = group.d.Fallnr,
                                SeqNum = group.d.lfdNr,
                                Code = group.d.ICD10Code,
                                DiagType = group.dt.Kurztext,
                                Loc = group.d.Lok,
                                Addition = group.d.Zus,
                                DeptCode = group.d.AbtID,
                                IsActive = !(group.d.deaktiviert.HasValue && group.d.deaktiviert.Value)
                            })
                            .ToList(),
                    Procedures =
                        Operationen
                            .Where(o => o.Fallnr == caseId)
                            .Select(o => new Original301ProcedureResult()
                            {
                                SeqNum = o.lfdNr,
                                Code = o.Ops301Code,
                                Loc = o.Lok,
                                OpDate = o.OPDat,
                                IsActive = !o.deaktiviert
                            })
                            .ToList(),
                    Invoices = Rechnungen
                        .Where(r => r.FallNr == caseId)
                        .Select(r => new Original301InvoiceResult()
                        {
                            SeqNum = r.lfdNr,
                            InvoiceIDHospital = r.Rechnungsnr,
                            InvoiceDate = r.ReDatum,
                            InvoiceType = r.ReArt,
                            SumFee = r.DTA_Betrag,
                            InvoiceInDateHealthInsurance = r.RechnEingDat,
                            PaidFee = r.UeberwBetrag,
                            DebNr = r.DebNr
                        })
                        .Cast<IOriginalInvoice>()
                        .ToList(),
                    Fees = fees.Cast<IOriginalFee>().ToList(),
                    Departments = Pflegesaetze
                        .Where(p => p.Fallnr == caseId && p.RechnungsNr == "Aufenthalt")
                        .Select(p => new Original301DepartmentResult()
                        {
                            SeqNum = p.lfdNr,
                            EntryDate = p.vonDatum,
                            SepDate = p.bisDatum,
                            DeptCode = p.AbtID,
                            LOS = p.Anzahl,
                            LeaveDays = p.AnzahlOhne
                        })
                        .Cast<IOriginalDepartment>()
                        .ToList()
                }
                )
                .FirstOrDefaultAsync(f => f.CaseIdImport == caseId);

            // FirstOrDefaultAsync applies the case id filter to the projected rows, so result is
            // null when no mapping row exists for the case, and the helpers below are then not
            // run.
            if (result == null) return result;

            // Call the SplitFees method to split the fees
            await FeeHelper.SplitFees(this, result, false).ConfigureAwait(false);

            // Takes DeptType from the last fee that has one, read after SplitFees has run. When
            // Fees is null or no fee has a DeptType, it falls back to "1".
            result.DeptType = result.Fees?.LastOrDefault(f => !string.IsNullOrEmpty(f.DeptType))?.DeptType ?? "1";

            // An empty Departments list means the case has no "Aufenthalt" rows, so
            // result.CalculateLos fills LosCalculated. A null or filled list goes to
            // CalculateDepartments instead.
            if (result.Departments != null && !result.Departments.Any())
            {
                result.LosCalculated = result.CalculateLos();
            }
            else
            {
                await DepartmentHelper.CalculateDepartments(this, result, true).ConfigureAwait(false);
            }

            return result;
        }
    }
}
