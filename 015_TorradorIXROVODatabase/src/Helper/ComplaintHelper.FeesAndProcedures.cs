/*
 * Fills one imported case's fee, invoice and procedure collections from import tables on the
 * database context, matching rows by the import case id. Each loader clears its target collection,
 * checks that its source sets are present, projects the source rows into the case's own entity
 * type and adds them. Fees merge two sources into one list. Procedures come either from a P21
 * warehouse join or from the 301 operations table; both loaders clear tEvraraProcedure, so only
 * the rows of the last one called remain.
 */
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;

namespace Torrador.IXROVO.Database.Helper;

public static partial class ComplaintHelper
{
    private static void Load301Fees(IXROVOAppDbContext dbContext, tEvraraCase newCase, int caseIdImport)
    {
        // Clearing first makes a repeated load replace the fees instead of appending duplicates.
        newCase.tEvraraFees.Clear();

        ArgumentNullException.ThrowIfNull(dbContext.Entgelte);
        ArgumentNullException.ThrowIfNull(dbContext.Pflegesaetze);

        var feesEntgelte = dbContext.Entgelte.Select(e => new tEvraraFee
            {
                CaseID = e.Fallnr,
                SeqNum = e.lfdNr,
                InvoiceIDHospital = e.RechnungsNr,
                EntgeltArt = e.EntgeltArt,
                DateFrom = e.vonDatum,
                DateTo = e.bisDatum,
                CountFee = 1,  // Entgelte: only one single Entgelt per record (no .Anzahl like with Pflegesätze)!
                SumFee = e.EUROBetrag ?? 0,
                DeptCode = string.Empty,
                EntgeltTyp = "DRG",   // hardcoded for Entgelte
                DeptType = string.IsNullOrEmpty(e.EntgeltArt) ? "0" : e.EntgeltArt.StartsWith("70") ? e.EntgeltArt.Substring(2, 1) : "0", // get from EntgeltArt
                DRG = e.EntgeltNr          // the actual DRG for type Entgelte
            }).Where(f => f.CaseID == caseIdImport);

        // Rows whose RechnungsNr is "Aufenthalt" are left out. SeqNum is shifted by 1000, so lfdNr
        // 5 becomes 1005, apart from Entgelte numbers below 1000.
        var feesPflegesätze = dbContext.Pflegesaetze.Where(p => p.RechnungsNr != "Aufenthalt").Select(p => new tEvraraFee
            {
                CaseID = p.Fallnr,
                SeqNum = p.lfdNr + 1000,
                InvoiceIDHospital = p.RechnungsNr,
                EntgeltArt = p.EntgeltArt, //PEPP
                DateFrom = p.vonDatum,
                DateTo = p.bisDatum,
                CountFee = p.Anzahl, // typeP fees have a count, unlike Entgelte
                SumFee = p.EUROBetrag ?? 0,
                DeptCode = p.AbtID,
                EntgeltTyp = p.Typ, //p3, va, p9, M00, etc.
                DeptType = null,
                DRG = string.Empty // No DRG in this type of fees
            }).Where(f=>f.CaseID == caseIdImport);

        // Entgelte are enumerated before Pflegesätze.
        foreach (var fee in feesEntgelte.Concat(feesPflegesätze))
        {
            // Only fees accepted by CheckForValidMiscFee are stored; rejected fees are still
            // checked for DeptType below.
            if (newCase.CheckForValidMiscFee(fee))
            {
                newCase.tEvraraFees.Add(fee);
            }

            // Pflegesätze carry a null DeptType and every Entgelt carries a non-empty one, so the
            // case ends with the DeptType of the last Entgelt, whether or not it was stored. With
            // no Entgelte, the case keeps its previous DeptType.
            if (!string.IsNullOrEmpty(fee.DeptType))
            {
                newCase.DeptType = fee.DeptType;
            }
        }
    }

    /// <summary>
    /// Copies every matching invoice without validation; a null DTA_Betrag becomes a SumFee of 0.
    /// </summary>
    private static void Load301Invoices(IXROVOAppDbContext dbContext, tEvraraCase newCase, int caseIdImport)
    {
        newCase.tEvraraInvoices.Clear();

        ArgumentNullException.ThrowIfNull(dbContext.Rechnungen);

        var invoices = dbContext.Rechnungen.Select(r =>
            new tEvraraInvoice
            {
                CaseID = r.FallNr,
                SeqNum = r.lfdNr,
                InvoiceIDHospital = r.Rechnungsnr,
                InvoiceDate = r.ReDatum,
                InvoiceType = r.ReArt,
                SumFee = r.DTA_Betrag ?? 0,
                InvoiceInDateHealthinsurance = r.RechnEingDat,
                PaidFee = r.UeberwBetrag,
                DebNr = r.DebNr
            }).Where(i => i.CaseID == caseIdImport);

        foreach (var inv in invoices)
        {
            newCase.tEvraraInvoices.Add(inv);
        }

    }

    private static void LoadP21Procedures(IXROVOAppDbContext dbContext, tEvraraCase newCase, int caseIdImport)
    {
        newCase.tEvraraProcedure.Clear();

        ArgumentNullException.ThrowIfNull(dbContext.tDwhFall);
        ArgumentNullException.ThrowIfNull(dbContext.tDwhProzedur);

        // This is a left join, so a case with no procedure rows still yields one row; that row
        // has no procedure and is dropped.
        var procedures = dbContext.tDwhFall.GroupJoin(
                dbContext.tDwhProzedur,
                f => new { f.key_Ik, f.key_EntlJahr, f.key_EntlStandort, f.key_FallNr },
                p => new { p.key_Ik, p.key_EntlJahr, p.key_EntlStandort, p.key_FallNr },
                (dwhFall, dwhProzedures) => new { dwhFall, dwhProzedures })
            .SelectMany(
                x => x.dwhProzedures.DefaultIfEmpty(),
                (x, dwhProzedur) => new { dwhFall = x.dwhFall, dwhProzedur = dwhProzedur })
            .Where(x => x.dwhProzedur != null)
            .Select(i => new tEvraraProcedure
            {
                CaseID = i.dwhFall.auto_fallId,
                SeqNum = i.dwhProzedur.key_LfdNr,
                Code = i.dwhProzedur.Prozedur,
                Loc = i.dwhProzedur.ProzLokalisation,
                OpDate = i.dwhProzedur.ProzDatum
            }).Where(p => p.CaseID == caseIdImport);

        // Procedures are added in the order the query returns them, with no check for duplicate
        // SeqNum values.
        foreach (var proc in procedures)
        {
            newCase.tEvraraProcedure.Add(proc);
        }
    }

    private static void Load301Procedures(IXROVOAppDbContext dbContext, tEvraraCase newCase, int caseIdImport)
    {
        newCase.tEvraraProcedure.Clear();

        ArgumentNullException.ThrowIfNull(dbContext.Operationen);

        var procedures = dbContext.Operationen.Select(o => new tEvraraProcedure
        {
            CaseID = o.Fallnr,
            SeqNum = o.lfdNr,
            Code = o.Ops301Code,
            Loc = o.Lok,
            OpDate = o.OPDat,
            IsActive = !(o.deaktiviert ?? false)
        }).Where(p => p.CaseID == caseIdImport);

        foreach (var proc in procedures)
        {
            newCase.tEvraraProcedure.Add(proc);
        }

    }

}
