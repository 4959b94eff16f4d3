/*
 * Builds new tEvraraCase objects from imported case rows whose import IDs are in the given list,
 * handing each one to the caller as soon as it is finished. The import source picks one of two
 * views. The 301 branch sets the case type before mapping, while the other branch maps first and
 * sets the type at the end. Both branches fill a missing DRG from the case's fee rows. They then
 * load diagnoses, set grouper flags, load procedures and fees, split fees and load departments, in
 * that order. Finally they stamp creation and modification fields with the current user.
 */
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Torrador.IXROVO.Common;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Common.Utils;
using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables.Extensions;
using Torrador.IXROVO.Database.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Database.Helper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Database.Helper;

public static partial class ComplaintHelper
{
    /// <summary>
    /// Lazy async iterator, so no query runs until the caller enumerates, and dbContext must stay
    /// usable for the whole enumeration. An empty ID list yields nothing.
    /// </summary>
    public static async IAsyncEnumerable<tEvraraCase> GetCases(IXROVOAppDbContext dbContext, IEnumerable<int> caseIds, CaseImportSource importSource, int currentUserId)
    {
        // Materialised once, so the IDs are read only one time and can be placed inside the query
        // predicates as a plain array.
        var enumerable = caseIds.ToArray();
        if (enumerable.Any())
        {
            // Every import source other than Paragraph301 falls through to the second branch.
            if (importSource == CaseImportSource.Paragraph301)
            {
                ArgumentNullException.ThrowIfNull(dbContext.v301Case);
                // Rows are read without tracking, so the CaseTypeID written onto case301 below
                // only passes data to Map301Case and is not tracked as a change.
                foreach (var case301 in dbContext.v301Case.Where(x => enumerable.Contains(x.CaseIDImport)).AsNoTracking())
                {
                    var newCase = new tEvraraCase
                    {
                        CaseTypeID = await GetCaseTypeIdFromCaseType(dbContext, case301.Entgeltbereich),
                    };
                    // Example: a case admitted in 2020 with AdmMode "02" and type 11 becomes type
                    // 10. The same case admitted in 2018 keeps type 11.
                    if (case301.AdmDate != null && case301.AdmDate.Value.Year >= 2019 &&
                        (case301.AdmMode == "01" || case301.AdmMode == "02") &&
                        newCase.CaseTypeID == 11)
                    {
                        // Hauptfachabteilung mit Zuweisung 01 oder 02 kommen nicht als StationaryAcute (Psychiatrie 2019)
                        newCase.CaseTypeID = 10;
                    }

                    // Uses exact comparison with "", so a null PEPP or DRG does not match. When it
                    // does match, this overrides the type set above.
                    if (case301.AdmMode == "03" && case301.PEPP == "" && case301.DRG == "")
                    {
                        newCase.CaseTypeID = 3; // PP-08.13
                    }

                    // Map301Case takes the case type from the view row, which carries none of its own.
                    case301.CaseTypeID = newCase.CaseTypeID;
                    Map301Case(newCase, case301);

                    // The fee lookup runs only when mapping left DRG null or empty and the case
                    // has a nonzero import ID.
                    if (string.IsNullOrEmpty(newCase.DRG) && newCase.CaseIDImport != 0)
                    {
                        try
                        {
                            ArgumentNullException.ThrowIfNull(dbContext.Entgelte);
                            // Task.Run only builds the query here. invoiceNumbers stays an
                            // unexecuted query that is nested into the predicate below. It
                            // collects invoice numbers of this case's fee rows with EntgeltID 2,
                            // skipping numbers containing "st" and the numbers "064" and "067".
                            var invoiceNumbers = await Task.Run(() => dbContext.Entgelte.Where(e => e.Fallnr == newCase.CaseIDImport && e.EntgeltID == 2 && !e.RechnungsNr.Contains("st") && !new[] { "064", "067" }.Contains(e.RechnungsNr)).Select(e => e.RechnungsNr).Distinct());

                            // Matches this case's fee rows with one of three fee type markers that
                            // are not on any invoice collected above.
                            Expression<Func<Entgelte, bool>> getRelevantInvoicePredicate = e => e.Fallnr == newCase.CaseIDImport &&
                                                         (e.Entgelttypkennzeichen == "BVGST" || e.Entgelttypkennzeichen == "DRGST" ||
                                                          e.Entgelttypkennzeichen == "DRGZA") &&
                                                         !e.RechnungsNr.Contains("st") && !new[] { "064", "067" }.Contains(e.RechnungsNr) &&
                                                         !invoiceNumbers.Contains(e.RechnungsNr);
                            // The first lookup takes the match with the greatest invoice number by
                            // string order, so "9" ranks above "10". The second lookup uses the
                            // same predicate without ordering and runs only when the first finds
                            // nothing.
                            var entgelt = await Task.Run(async () => await dbContext.Entgelte.OrderByDescending(e => e.RechnungsNr).FirstOrDefaultAsync(getRelevantInvoicePredicate) ?? await dbContext.Entgelte.FirstOrDefaultAsync(getRelevantInvoicePredicate));
                            if (entgelt is not null)
                            {
                                // A null EntgeltNr leaves DRG null.
                                newCase.DRG = entgelt.EntgeltNr?.Trim();
                            }
                        }
                        catch (Exception e)
                        {
                            // The error is logged and rethrown, so enumeration stops at this case
                            // and later cases are not produced.
                            MDMSeriLog.Instance.Error(e, "Error in GetCases");
                            throw;
                        }
                    }

                    // Grouper flags are set after diagnoses are loaded and before procedures are.
                    Load301Diagnosis(dbContext, newCase, case301.CaseIDImport);
                    newCase.SetInitialGrouperRelevantFlags();
                    Load301Procedures(dbContext, newCase, case301.CaseIDImport);
                    Load301Invoices(dbContext, newCase, case301.CaseIDImport);
                    Load301Fees(dbContext, newCase, case301.CaseIDImport);
                    // Fees are split only after both invoices and fees are loaded.
                    newCase.SplitFees(dbContext, fromInvoiceDelete: false);
                    Load301Departments(dbContext, case301, newCase);
                    // Runs after departments are loaded.
                    newCase.CalculateSemiStationaryLos(dbContext);
                    newCase.IKHealthInsurance = case301.IKHealthInsurance;

                    newCase.PEPP = newCase.PEPP?.Trim();
                    newCase.CreatedOn = DateTime.Now;
                    newCase.ModifiedOn = newCase.CreatedOn;
                    newCase.CreatedBy = currentUserId;
                    newCase.ModifiedBy = currentUserId;
                    newCase.SourceImport = 301.ToString();

                    yield return newCase;
                }
            }
            else
            {
                #region // 21 Paragraph/21 paragraph

                // Unlike the 301 branch, these rows are read with tracking.
                ArgumentNullException.ThrowIfNull(dbContext.vP21Case);
                foreach (var case21 in dbContext.vP21Case.Where(x => enumerable.Contains(x.CaseIDImport)))
                {
                    var newCase = new tEvraraCase();

                    if (case21.AdmDate != null && case21.AdmDate.Value.Year >= 2019 &&
                        (case21.AdmMode == "01" || case21.AdmMode == "02") &&
                        newCase.CaseTypeID == 11)
                    {
                        // Hauptfachabteilung mit Zuweisung 01 oder 02 kommen nicht als StationaryAcute (Psychiatrie 2019)
                        newCase.CaseTypeID = 10;
                    }

                    // Tests the raw row with exact "" comparison. The final check further down
                    // tests the mapped case and also accepts null.
                    if (case21.AdmMode == "03" && case21.PEPP == "" && case21.DRG == "")
                    {
                        newCase.CaseTypeID = 3; // PP-08.13
                    }

                    MapP21Case(newCase, case21);

                    // This lookup has no fee type or EntgeltID filter and no ordering, so which
                    // matching row supplies the DRG is left to the database.
                    if (string.IsNullOrEmpty(newCase.DRG) && newCase.CaseIDImport != 0)
                    {
                        var invoiceNumbers = await Task.Run(() => dbContext.Entgelte.Where(e => e.Fallnr == newCase.CaseIDImport && e.EntgeltID == 2 && !e.RechnungsNr.Contains("st") && !new[] { "064", "067" }.Contains(e.RechnungsNr)).Select(e => e.RechnungsNr).Distinct());
                        var entgelt = await dbContext.Entgelte.FirstOrDefaultAsync(e => e.Fallnr == newCase.CaseIDImport && !e.RechnungsNr.Contains("st") && !invoiceNumbers.Contains(e.RechnungsNr));
                        if (entgelt is not null)
                        {
                            newCase.DRG = entgelt.EntgeltNr?.Trim();
                        }
                    }

                    LoadP21Diagnosis(dbContext, newCase, case21.CaseIDImport);
                    newCase.SetInitialGrouperRelevantFlags();
                    LoadP21Procedures(dbContext, newCase, case21.CaseIDImport);
                    LoadP21Fees(dbContext, newCase, case21.CaseIDImport);

                    // Applies to cases admitted in 2019 or later with AdmMode "01" or "02" whose
                    // hospital case ID ends in "_PSY" in any letter case. Every fee loaded so far
                    // is given the DRG from the warehouse case record.
                    if (newCase.AdmDate is { Year: >= 2019 } && (newCase.AdmMode.Equals("01") || newCase.AdmMode.Equals("02")) && newCase.CaseIDHospital.Trim().EndsWith("_PSY", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // All matching warehouse rows are fetched and the last one in returned
                        // order is used. Without an ORDER BY that order is not fixed.
                        var dt = (await dbContext.tDwhFall.Where(f => f.key_FallNr == newCase.CaseIDHospital).ToListAsync()).LastOrDefault();
                        if (dt is not null)
                        {
                            var id = dt.DrgAbg.Trim();
                            foreach (var fee in newCase.tEvraraFees)
                            {
                                fee.DRG = id;
                            }
                        }
                    }

                    // Fees are split after the DRG override above, so the split works on the
                    // overridden values.
                    newCase.SplitFees(dbContext, fromInvoiceDelete: false);
                    LoadP21Departments(dbContext, case21, newCase);
                    newCase.DRG = newCase.DRG?.Trim();
                    newCase.CreatedOn = DateTime.Now;
                    newCase.ModifiedOn = newCase.CreatedOn;
                    newCase.CreatedBy = currentUserId;
                    newCase.ModifiedBy = currentUserId;
                    newCase.SourceImport = 21.ToString();
                    // Sets the case type on the case itself from the row's Entgeltbereich. The two
                    // checks below can then replace it.
                    await newCase.GetCaseTypeIdFromCaseType(dbContext, case21.Entgeltbereich);
                    if (newCase.AdmDate != null && newCase.AdmDate.Value.Year >= 2019 &&
                        (newCase.AdmMode.Equals("01") || newCase.AdmMode.Equals("02")) &&
                        newCase.CaseIDHospital.Trim().EndsWith("_PSY", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Hauptfachabteilung mit Zuweisung 01 oder 02 kommen nicht als StationaryAcute (Psychiatrie 2019)
                        newCase.CaseTypeID = 10;
                    }
                    // Example: AdmMode "03", PEPP null and DRG "" gives type 3. The same row
                    // reaches the 301 check only when PEPP is exactly "".
                    if (newCase.AdmMode.Equals("03") && string.IsNullOrEmpty(newCase.PEPP) && string.IsNullOrEmpty(newCase.DRG))
                    {
                        // PP - 08.13
                        newCase.CaseTypeID = 3;
                    }

                    yield return newCase;
                }

                #endregion
            }
        }
    }
}
