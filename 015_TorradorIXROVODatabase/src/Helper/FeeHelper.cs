/*
 * Splits a case's fee lines into DRG, additional (ZE), other and nursing totals and writes them
 * back onto the case. SplitFees walks each fee once. PEPP cases are sorted by the text of the fee
 * type, other cases by the number in the first two characters of the fee type. With
 * fromInvoiceDelete it also rebuilds the case's DRG or PEPP code, dates and length of stay from
 * the remaining fees. ConsiderFeeForNursingRevenue tells whether an invoice number has a matching
 * cancellation invoice on the case, and CalculateSemiStationaryLos recomputes length of stay from
 * stored Pflegesaetze rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Torrador.IXROVO.Common.Utils;

using Serilog;

namespace Torrador.IXROVO.Database.Helper
{
    public static class FeeHelper
    {
        public static async Task SplitFees(IXROVOAppDbContext dbContext, Interfaces.IOriginalCase cse, bool fromInvoiceDelete = false)
        {
            // The sums are decimal? and use lifted addition, so a single fee with a null SumFee
            // turns its sum null for all later fees, and the case field written from it ends up
            // null.
            decimal? drgFee = 0;
            decimal? otherFee = 0;
            decimal? ze = 0;
            decimal? _InvoiceDeleteionNursingRevenue = 0;
            decimal? nursingRevenue = 0;

            if (fromInvoiceDelete)
            {
                // Cleared so they are derived again below from the fees that remain; if no fee
                // qualifies they stay empty.
                cse.DRG = string.Empty;
                cse.PEPP = string.Empty;
            }

            if (cse.Fees != null)
            {
                foreach (Interfaces.IOriginalFee fee in cse.Fees)
                {
                    // PEPP fees add to no nursing sum, so NursingRevenue ends as zero for a PEPP
                    // case, on the invoice-deletion path too.
                    if (cse.IsPeppCase)
                    {
                        var feeArrt = fee.EntgeltArt?.Trim().ToUpper();
                        var feeDrg = fee.DRG?.Trim().ToUpper();

                        if (!string.IsNullOrEmpty(feeArrt) && !string.Equals(feeArrt, "00000000", StringComparison.Ordinal))
                        {
                            // A fee whose type contains its own DRG code, both trimmed and
                            // uppercased, counts as the base fee.
                            if (!string.IsNullOrEmpty(feeDrg) && feeArrt.Contains(feeDrg))
                            {
                                drgFee = drgFee + fee.SumFee;

                                if (fromInvoiceDelete && !fee.InvoiceIDHospital.StartsWith("st", StringComparison.OrdinalIgnoreCase) && ConsiderFeeForNursingRevenue(cse, fee.InvoiceIDHospital))
                                {
                                    // With several matching fees, the last one processed sets
                                    // PEPP.
                                    cse.PEPP = fee.DRG.Trim();
                                }
                            }
                            else if (fee.EntgeltArt.Trim().Substring(2, 2) == "ET")
                            {
                                ze = ze + fee.SumFee;
                            }
                            else if (fee.EntgeltArt.StartsWith("76"))
                            {
                                ze = ze + fee.SumFee;
                            }
                            else if (fee.EntgeltArt.ToUpper().StartsWith("C"))
                            {
                                ze = ze + fee.SumFee;
                            }
                            else if ((fee.EntgeltArt.Trim().ToUpper() != "A6300001") && (fee.EntgeltArt.Trim().ToUpper() != "B6300001"))
                            {
                                otherFee = otherFee + fee.SumFee;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(fee.EntgeltArt) && !string.Equals(fee.EntgeltArt, "00000000", StringComparison.Ordinal))
                    {
                        // A type whose first two characters are not digits parses as 0 and reaches
                        // the default branch, where an A, B or C prefix counts as ZE; e.g.
                        // "A1234567" gives TryParse("A1") false, feeArtNum 0, and ze grows by
                        // SumFee.
                        var valid = int.TryParse(fee.EntgeltArt.Trim().Substring(0, 2), out var feeArtNum);
                        switch (valid ? feeArtNum : 0)
                        {
                            //DB-Behandung
                            case 70:
                            case 79:
                            case 86:
                                drgFee = drgFee + fee.SumFee;
                                break;
                            //Abt.Leistung
                            case 71:
                            case 72:
                            case 73:
                            case 74:
                            case 84:
                            case 87:
                            case 88:
                            case 89:
                                // Types 74 and 84 always count as nursing revenue, the other
                                // listed prefixes only when EntgeltTyp is PFLE in any case; e.g.
                                // "74000001" with SumFee 100 adds 100 to nursingRevenue.
                                if (feeArtNum == 74 || feeArtNum == 84 || fee.EntgeltTyp.Equals("PFLE", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    nursingRevenue = nursingRevenue + fee.SumFee;
                                }
                                else
                                {
                                    drgFee = drgFee + fee.SumFee;
                                }

                                break;
                            // Leftover types go to otherFee unless they match the ignorable or
                            // base-fee codes, which land in no sum.
                            default:
                                if (feeArtNum == 65 || feeArtNum == 76 || feeArtNum == 77)
                                {
                                    ze = ze + fee.SumFee;
                                }
                                // FPV-Entgelte, komplett
                                else if (fee.EntgeltArt.StartsWith("A", StringComparison.OrdinalIgnoreCase) || fee.EntgeltArt.StartsWith("B", StringComparison.OrdinalIgnoreCase) || fee.EntgeltArt.StartsWith("C", StringComparison.OrdinalIgnoreCase))
                                {
                                    ze = ze + fee.SumFee;
                                }
                                // Ignorierbare Entgelte
                                else if (feeArtNum == 74 ||
                                         feeArtNum == 84 ||
                                         string.Equals(fee.EntgeltArt.Trim(), "47100008", StringComparison.OrdinalIgnoreCase))
                                {
                                    //Conscious exception
                                }
                                // DRG-Fallpauschalen Basisentgelt
                                else if (fee.EntgeltArt.Trim() != "47120001" &&
                                         fee.EntgeltArt.Trim() != "47120002" &&
                                         fee.EntgeltArt.Trim() != "99999999")
                                {
                                    otherFee = otherFee + fee.SumFee;
                                }

                                break;
                        }
                        // Cancellation invoices, whose numbers start with "st" in any case, never
                        // drive the rebuild of the case data.
                        if (fromInvoiceDelete && !fee.InvoiceIDHospital.StartsWith("st", StringComparison.OrdinalIgnoreCase))
                        {
                            // Each base-fee line overwrites the dates and day counts, so with
                            // several such fees the last one in Fees wins.
                            switch (feeArtNum)
                            {
                                case 70:
                                case 79:
                                case 86:
                                    if (ConsiderFeeForNursingRevenue(cse, fee.InvoiceIDHospital))
                                    {
                                        cse.DRG = fee.DRG.Trim();
                                    }
                                    cse.SepDate = fee.DateTo.GetValueOrDefault();
                                    cse.AdmDate = fee.DateFrom.GetValueOrDefault();
                                    // Reset first, so a case without an import id, an invoice
                                    // number or a stored fee row ends with zero days instead of
                                    // earlier values.
                                    cse.LeaveDays = 0;
                                    cse.LOS = 0;
                                    cse.NotPaidDays = 0;
                                    if (cse.CaseIdImport != 0 && !string.IsNullOrEmpty(fee.InvoiceIDHospital))
                                    {
                                        var currentOldFee = await dbContext.Entgelte.FirstOrDefaultAsync(e => e.Fallnr == cse.CaseIdImport && e.RechnungsNr == fee.InvoiceIDHospital).ConfigureAwait(false);
                                        if (currentOldFee != null)
                                        {
                                            // Billed days minus unbilled days, floored at zero: 10
                                            // and 3 give LOS 7 and NotPaidDays 3, while 2 and 5
                                            // give -3, which becomes 0.
                                            cse.LOS = currentOldFee.BerechneteTage.GetValueOrDefault(0) - currentOldFee.TageOhneBerechnung.GetValueOrDefault(0);
                                            cse.NotPaidDays = currentOldFee.TageOhneBerechnung.GetValueOrDefault(0);

                                            if (cse.LOS < 0)
                                            {
                                                cse.LOS = 0;
                                            }
                                        }
                                    }

                                    break;
                            }

                            // Only 74 and 84 fees count here, unlike the PFLE-typed fees that also
                            // go into nursingRevenue above.
                            if (fee.EntgeltArt.StartsWith("74", StringComparison.Ordinal) ||
                                fee.EntgeltArt.StartsWith("84", StringComparison.Ordinal))
                            {
                                if (ConsiderFeeForNursingRevenue(cse, fee.InvoiceIDHospital))
                                {
                                    _InvoiceDeleteionNursingRevenue = _InvoiceDeleteionNursingRevenue + fee.SumFee;
                                }
                            }
                        }
                    }
                }
            }

            // All other field to the drgFee
            cse.DRGFee = drgFee + ze;

            // Specific fields
            cse.DRGFeeP = drgFee;
            cse.OtherFee = otherFee;
            cse.NursingRevenue = nursingRevenue;

            if (fromInvoiceDelete)
            {
                // On invoice deletion, the loop's nursing sum is replaced by the 74/84 sum, which
                // leaves out invoices that have a matching cancellation.
                cse.NursingRevenue = _InvoiceDeleteionNursingRevenue;

                if (cse.SourceImport == "301")
                {
                    // Runs after the loop, so for admission mode "03" its length of stay replaces
                    // the one read from the fee table above.
                    await CalculateSemiStationaryLos(dbContext, cse).ConfigureAwait(false);
                }
            }

            cse.ZE = ze;
        }


        /// <summary>
        /// Invoices with a null number are ignored. Returns false when the case holds a
        /// cancellation invoice ("st" prefix) for the given invoice number, otherwise true.
        /// </summary>
        private static bool ConsiderFeeForNursingRevenue(Interfaces.IOriginalCase cse, string invoiceIdHospital)
        {
            // With no invoice list, no fee counts; with an empty list, every fee counts, since All
            // over no items is true.
            if (cse.Invoices == null)
            {
                return false;
            }

            // Example: with invoices "ST123" and "123" and invoiceIdHospital "123", "st123" starts
            // with "st" and its rest "123" matches, so the result is false.
            return cse.Invoices.Where(i => i.InvoiceIDHospital != null)
                .Select(i => i.InvoiceIDHospital.ToLower())
                .All(invoiceId => !invoiceId.StartsWith("st", StringComparison.OrdinalIgnoreCase) ||
                                  !string.Equals(invoiceIdHospital, invoiceId.Substring(2), StringComparison.OrdinalIgnoreCase));
        }

        public static async Task CalculateSemiStationaryLos(IXROVOAppDbContext dbContext, Interfaces.IOriginalCase cse)
        {
            int tmpLos = 0;
            int tmpNot = 0;

            if (!string.Equals(cse.AdmMode, "03", StringComparison.Ordinal))
            {
                return;
            }

            try
            {
                if (dbContext.Pflegesaetze == null)
                {
                    return;
                }

                await dbContext.Pflegesaetze.Where(p => p.Fallnr == cse.CaseIdImport && p.EntgeltArt.StartsWith("71"))
                    .ForEachAsync(
                        (p) =>
                        {
                            var invoiceNo = p.RechnungsNr;

                            if (string.IsNullOrEmpty(invoiceNo))
                            {
                                return;
                            }

                            // This prefix test is case-sensitive, unlike the others in this class.
                            // Each row adds Anzahl plus one and its AnzahlOhne; rows R1 (4, 1) and
                            // R2 (2, 0) give LOS 8 and NotPaidDays 1, and a cancellation row stR2
                            // with the same counts takes LOS back to 5.
                            if (!invoiceNo.StartsWith("st", StringComparison.Ordinal))
                            {
                                tmpLos += p.Anzahl.GetValueOrDefault() + 1;
                                tmpNot += p.AnzahlOhne.GetValueOrDefault();
                            }
                            else
                            {
                                tmpLos -= p.Anzahl.GetValueOrDefault() + 1;
                                tmpNot -= p.AnzahlOhne.GetValueOrDefault();
                            }
                        }).ConfigureAwait(false);

                cse.LOS = tmpLos;
                // A zero count of unbilled days is stored as null, and leave days are cleared in
                // every case.
                cse.NotPaidDays = tmpNot == 0 ? null : tmpNot;
                cse.LeaveDays = null;
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, leaving LOS and the day counts as they were
                // before the call.
                MDMSeriLog.Instance.Error(e);
            }
        }
    }
}
