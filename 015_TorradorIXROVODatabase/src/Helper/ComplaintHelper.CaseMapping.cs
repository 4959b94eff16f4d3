/*
 * Fills a tEvraraCase from source data. LoadP21Fees rebuilds the case's fee list from a left join
 * of warehouse case rows to their fee rows and derives fee type, department type and DRG from each
 * fee's EntgArt code. Map301Case and MapP21Case copy header fields from one of two view records.
 * The mappers are identical except that only Map301Case copies CaseTypeID, and both turn a null
 * IsCanceled into false and a null SumFee into zero.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Views;

namespace Torrador.IXROVO.Database.Helper;

public static partial class ComplaintHelper
{
    private static void LoadP21Fees(IXROVOAppDbContext dbContext,
        tEvraraCase newCase,
        int caseIdImport)
    {
        // Clearing first makes a repeated call replace the case's fees instead of appending
        // duplicates.
        newCase.tEvraraFees.Clear();
        // Both warehouse sets are checked before the query is built, since the join below needs
        // both.
        ArgumentNullException.ThrowIfNull(dbContext.tDwhFall);
        ArgumentNullException.ThrowIfNull(dbContext.tDwhEntgeltAbg);
        // GroupJoin on the four key columns followed by SelectMany with DefaultIfEmpty is a left
        // outer join. A case row with no fee rows still yields one pair, with a null fee side.
        var dwhFalldwhEntgeltAbg = dbContext.tDwhFall
            .GroupJoin(dbContext.tDwhEntgeltAbg,
                f =>
                    new
                    {
                        f.key_Ik,
                        f.key_EntlJahr,
                        f.key_EntlStandort,
                        f.key_FallNr
                    },
                a =>
                    new
                    {
                        a.key_Ik,
                        a.key_EntlJahr,
                        a.key_EntlStandort,
                        a.key_FallNr
                    },
                (dwhFall, dwhEntgeltAgb) =>
                    new
                    {
                        dwhFall,
                        dwhEntgeltAgb
                    })
            .SelectMany(i =>
                i.dwhEntgeltAgb.DefaultIfEmpty(), (dwhFall, dwhEntgeltAgb) =>
                new
                {
                    dwhFall.dwhFall,
                    dwhEntgeltAgb
                });
        // The projection and the CaseID filter stay part of the query, so Entity Framework runs
        // them as one database query when the loop starts. CaseID is the warehouse auto_fallId,
        // which must equal caseIdImport. EntgArt "70A1B23" gives EntgeltTyp "DRG", DeptType "A"
        // (character 2) and DRG "B23" (from character 4). A null or empty code gives "SONST", "0"
        // and null. Any other code gives "SUM", "0" and null. A missing sequence number becomes 0,
        // and a missing amount becomes 0.
        foreach (var fee in dwhFalldwhEntgeltAbg.Select(i => new tEvraraFee
                     {
                         //MDKF_ID
                         CaseID = i.dwhFall.auto_fallId,
                         //MDKF_LFD_NR
                         SeqNum = (int?)i.dwhEntgeltAgb.key_LfdNr ?? 0,
                         //MDKF_INVOICE_ID_HOSPITAL
                         InvoiceIDHospital = null,
                         //MDKF_ENT_ART
                         EntgeltArt = i.dwhEntgeltAgb.EntgArt,
                         //MDKF_DATE_FROM
                         DateFrom = null,
                         //MDKF_DATE_TO
                         DateTo = null,
                         //MDKF_COUNT_FEE
                         CountFee = i.dwhEntgeltAgb.EntgAnzahl,
                         //MDKF_SUM_FEE
                         SumFee = i.dwhEntgeltAgb.EntgBetrag.GetValueOrDefault(),
                         //MDKF_DEPT_CODE
                         DeptCode = null,
                         //MDKF_ENTGELT_TYP
                         EntgeltTyp =
                             string.IsNullOrEmpty(i.dwhEntgeltAgb.EntgArt)
                                 ? "SONST"
                                 : i.dwhEntgeltAgb.EntgArt.StartsWith("70")
                                     ? "DRG"
                                     : "SUM",
                         //MDKF_DEPT_TYPE
                         DeptType = string.IsNullOrEmpty(i.dwhEntgeltAgb.EntgArt)
                             ? "0"
                             : i.dwhEntgeltAgb.EntgArt.StartsWith("70")
                                 ? i.dwhEntgeltAgb.EntgArt.Substring(2, 1)
                                 : "0",
                         DRG = string.IsNullOrEmpty(i.dwhEntgeltAgb.EntgArt)
                             ? null
                             : i.dwhEntgeltAgb.EntgArt.StartsWith("70")
                                 ? i.dwhEntgeltAgb.EntgArt.Substring(4)
                                 : null
                     }).Where(f =>
                     f.CaseID == caseIdImport))
        {
            // Only fees accepted by the case's CheckForValidMiscFee go into the fee list.
            if (newCase.CheckForValidMiscFee(fee))
            {
                newCase.tEvraraFees.Add(fee);
            }

            // This runs even for fees that were not added. The projection always gives "0" or one
            // character here, so each fee overwrites DeptType, and the case keeps the value of the
            // last fee enumerated. The query sets no order.
            if (!string.IsNullOrEmpty(fee.DeptType))
            {
                newCase.DeptType = fee.DeptType;
            }
        }
    }

    /// <summary>
    /// Copies the 301 view's header fields onto the case, including CaseTypeID. IsCanceled and
    /// SumFee get defaults because the case needs values where the view may have nulls.
    /// </summary>
    private static void Map301Case(tEvraraCase newCase, v301Case case301)
    {
        newCase.AdmDate = case301.AdmDate;
        newCase.AdmDept = case301.AdmDept;
        newCase.AdmMode = case301.AdmMode;
        newCase.AdmModeAddition = case301.AdmModeAddition;
        newCase.AdmWeight = case301.AdmWeight;
        newCase.CaseIDHospital = case301.CaseIDHospital;
        newCase.CaseIDImport = case301.CaseIDImport;
        newCase.CaseTypeID = case301.CaseTypeID;
        newCase.EinwArzt = case301.EinwArzt;
        newCase.Entry = case301.Entry;
        newCase.FirstName = case301.FirstName;
        newCase.HMV = case301.HMV;
        newCase.IKEntlStandort = case301.IKEntlStandort;
        newCase.IKHospital = case301.IKHospital;
        newCase.ImportDate = case301.ImportDate;
        newCase.IsCanceled = case301.IsCanceled ?? false;
        newCase.LastName = case301.LastName;
        newCase.SumFee = case301.SumFee ?? 0m;
        newCase.SepDate = case301.SepDate;
        newCase.SepMode = case301.SepMode;
        newCase.SepModeAddition = case301.SepModeAddition;
        newCase.Sex = case301.Sex;
        newCase.VersichNr = case301.VersichNr;
    }

    /// <summary>
    /// Same copy as Map301Case, but CaseTypeID is not set, so the case keeps whatever CaseTypeID it
    /// already had.
    /// </summary>
    private static void MapP21Case(tEvraraCase newCase, vP21Case case21)
    {
        newCase.AdmDate = case21.AdmDate;
        newCase.AdmDept = case21.AdmDept;
        newCase.AdmMode = case21.AdmMode;
        newCase.AdmModeAddition = case21.AdmModeAddition;
        newCase.AdmWeight = case21.AdmWeight;
        newCase.CaseIDHospital = case21.CaseIDHospital;
        newCase.CaseIDImport = case21.CaseIDImport;
        newCase.EinwArzt = case21.EinwArzt;
        newCase.Entry = case21.Entry;
        newCase.FirstName = case21.FirstName;
        newCase.HMV = case21.HMV;
        newCase.IKEntlStandort = case21.IKEntlStandort;
        newCase.IKHospital = case21.IKHospital;
        newCase.ImportDate = case21.ImportDate;
        newCase.IsCanceled = case21.IsCanceled ?? false;
        newCase.LastName = case21.LastName;
        newCase.SumFee = case21.SumFee ?? 0m;
        newCase.SepDate = case21.SepDate;
        newCase.SepMode = case21.SepMode;
        newCase.SepModeAddition = case21.SepModeAddition;
        newCase.Sex = case21.Sex;
        newCase.VersichNr = case21.VersichNr;
    }
}
