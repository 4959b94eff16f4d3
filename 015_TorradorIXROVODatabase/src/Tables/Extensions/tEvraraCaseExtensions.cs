/*
 * Extension methods that work out grouper-relevant data on a tEvraraCase from its loaded
 * diagnoses, fees and related database rows. SetInitialGrouperRelevantFlags flags EL and ND
 * diagnoses and picks the first active EL as main diagnosis, preferring diagnoses whose DeptCode
 * is null or 0000. SplitFees sorts each fee into a bucket by its EntgeltArt prefix and writes the
 * totals to the case. With fromInvoiceDelete it also clears and rebuilds DRG or PEPP, the dates
 * and the day counts from the fees, Entgelte and Pflegesaetze, and for source 301 it then calls
 * CalculateSemiStationaryLos. CalculateLos and GetCaseTypeIdFromCaseType are standalone helpers.
 * None of these methods saves; the caller must persist the changed entities.
 */
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Enums;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Database.Tables.Extensions
{
  public static class tEvraraCaseExtensions
  {
    /// <summary>
    /// PseudoDeptCode0 is the department code that SetInitialGrouperRelevantFlags treats as a
    /// pseudo department, along with a null DeptCode.
    /// </summary>
    public static readonly string PseudoDeptCode0 = "0000";
    public static readonly string PseudoDeptCode1 = "0001";
    public static readonly string PseudoDeptCode2 = "0002";
    public static readonly string PseudoDeptCode3 = "0003";

    /// <summary>
    /// Flags are only ever set to true here and never cleared. A diagnosis flagged by an earlier
    /// call keeps its flag. Types other than EL and ND are not touched, and PrimaryDiagnosis stays
    /// unchanged when no active EL is found.
    /// </summary>
    public static void SetInitialGrouperRelevantFlags(this tEvraraCase cse)
    {
      bool hasPseudoDiagnosis = false;
      bool hasHD = false;

      // The query is deferred and runs when the foreach enumerates it. Example: [EL inactive, dept
      // 0000; EL active, dept 0000; ND, dept 0105]. The first EL becomes grouper-relevant only.
      // The second becomes HD and PrimaryDiagnosis. The ND in 0105 is never visited because the
      // second pass is skipped.
      var hdForPseudo = cse.tEvraraDiagnoses.Where(d => d.DeptCode == null || d.DeptCode == PseudoDeptCode0);

      // On first pass check for and use 0000 Dept (if existent)
      foreach (var diag in hdForPseudo)
      {
        // Any pseudo-department diagnosis, even one that is neither EL nor ND, is enough to skip
        // the fallback pass.
        hasPseudoDiagnosis = true;

        if (diag.DiagType == DiagType.EL)
        {
          diag.IsGrouperRelevant = true;
          // hasHD makes only the first active EL in enumeration order the main diagnosis. Later
          // active ELs become grouper-relevant but not HD.
          if (!hasHD && diag.IsActive)
          {
            diag.IsHD = true;
            hasHD = true;
            cse.PrimaryDiagnosis = diag;
          }
        }
        else if (diag.DiagType == DiagType.ND)
        {
          diag.IsGrouperRelevant = true;
        }
      }

      // no need for another run
      if (hasPseudoDiagnosis)
      {
        return;
      }

      // Fallback pass over all diagnoses, reached only when none has a null or 0000 DeptCode. It
      // applies the same EL/ND rules as the first pass.
      foreach (var diag in cse.tEvraraDiagnoses)
      {
        if (diag.DiagType == DiagType.EL)
        {
          diag.IsGrouperRelevant = true;
          if (!hasHD && diag.IsActive)
          {
            diag.IsHD = true;
            hasHD = true;
            cse.PrimaryDiagnosis = diag;
          }
        }
        else if (diag.DiagType == DiagType.ND)
        {
          diag.IsGrouperRelevant = true;
        }
      }
    }

    /// <summary>
    /// Each fee lands in at most one of the medical, nursing, technical or okNursing buckets: the
    /// first branch whose prefix test matches decides. Fees with a null or 00000000 EntgeltArt are
    /// ignored entirely. The totals are written back whether or not fromInvoiceDelete is set.
    /// </summary>
    public static void SplitFees(this tEvraraCase cse, IXROVOAppDbContext dbContext, bool fromInvoiceDelete = false)
    {
      // default! on a decimal is simply 0, so every bucket starts at zero.
      decimal medicalFee = default!;
      decimal miscFee = default!;
      decimal nursingFee = default!;
      decimal technicalFee = default!;
      decimal okNursingFee = default!;
      if (fromInvoiceDelete)
      {
        // Cleared so that, after an invoice delete, DRG and PEPP come only from the remaining fees
        // below. If no fee qualifies, they stay empty.
        cse.DRG = string.Empty;
        cse.PEPP = string.Empty;
      }

      foreach (var fee in cse.tEvraraFees)
      {
        if (cse.IsPeppCase)
        {
          if ((fee.EntgeltArt != null) && (fee.EntgeltArt != "00000000"))
          {
            // A blank DRG makes Contains return true, so the second test is what sends such fees
            // on to the later branches instead of into medical.
            if (fee.EntgeltArt.Trim().ToUpper().Contains(fee.DRG.Trim().ToUpper()) && (fee.DRG.Trim() != ""))
            {
              // this is a hospital PEPP
              medicalFee = medicalFee + fee.SumFee;
              // Fees whose invoice ID contains "st" in any case never set PEPP. Among the rest,
              // the last fee for which ConsiderFeeForNursingRevenue returns true sets it.
              if (fromInvoiceDelete && !fee.InvoiceIDHospital.ToLower().Contains("st"))
              {
                if (cse.ConsiderFeeForNursingRevenue(fee.InvoiceIDHospital))
                {
                  cse.PEPP = fee.DRG.Trim();
                }
              }
            }
            else if ((fee.EntgeltArt.Trim().Substring(2, 2) == "ET"))
            {
              // Night Flat Rate (ET)
              nursingFee = nursingFee + fee.SumFee;
            }
            else if ((fee.EntgeltArt.StartsWith("76")))
            {
              // In PEPP cases, prefix 76 and prefix C (case-insensitive) are also counted as
              // nursing.
              nursingFee = nursingFee + fee.SumFee;
            }
            else if ((fee.EntgeltArt.ToUpper().StartsWith("C")))
            {
              nursingFee = nursingFee + fee.SumFee;
            }
            else if ((fee.EntgeltArt.Trim().ToUpper() != "A6300001") && (fee.EntgeltArt.Trim().ToUpper() != "B6300001"))
            {
              // All remaining PEPP fees go to technical, except the two listed codes, which land
              // in no bucket.
              technicalFee = technicalFee + fee.SumFee;
            }
          }
        }
        else if ((fee.EntgeltArt != null) && (fee.EntgeltArt != "00000000"))
        {
          // Non-PEPP fees are tested in prefix order. Example: 71000010 with EntgeltTyp PFLE goes
          // to okNursing, and the same code with another EntgeltTyp goes to medical.
          if ((fee.EntgeltArt.StartsWith("70")) || (fee.EntgeltArt.StartsWith("79")) || (fee.EntgeltArt.StartsWith("86")))
          {
            // Partition Code (70000025)
            if (!fee.EntgeltArt.StartsWith("74") && !fee.EntgeltArt.StartsWith("84"))
            {
              medicalFee = medicalFee + fee.SumFee;
            }
          }
          else if ((fee.EntgeltArt.StartsWith("71")) || (fee.EntgeltArt.StartsWith("72")) || (fee.EntgeltArt.StartsWith("73")) || (fee.EntgeltArt.StartsWith("74")) || (fee.EntgeltArt.StartsWith("84")) || (fee.EntgeltArt.StartsWith("87")) || (fee.EntgeltArt.StartsWith("88")) || (fee.EntgeltArt.StartsWith("89")))
          {
            // Medical Flat Rate
            if ((fee.EntgeltArt.StartsWith("74")) || (fee.EntgeltArt.StartsWith("84")) || (fee.EntgeltTyp.Equals("PFLE", StringComparison.InvariantCultureIgnoreCase)))
            {
              // DRG 74000060
              okNursingFee = okNursingFee + fee.SumFee;
            }
            else
            {
              medicalFee = medicalFee + fee.SumFee;
            }
          }
          else if (fee.EntgeltArt.StartsWith("76"))
          {
            // Physician Flat Rate (ET)
            nursingFee = nursingFee + fee.SumFee;
          }
          else if ((fee.EntgeltArt.ToUpper().StartsWith("A")) || (fee.EntgeltArt.ToUpper().StartsWith("B")) || (fee.EntgeltArt.ToUpper().StartsWith("C")))
          {
            // Physician Flat Rate (PHARM)
            nursingFee = nursingFee + fee.SumFee;
          }
          else if ((!fee.EntgeltArt.StartsWith("74") && !fee.EntgeltArt.StartsWith("84")) && (fee.EntgeltArt.Trim() != "47100008") && cse.CheckForValidMiscFee(fee))
          {
            // Miscellaneous = no other than DRG CA, PA, CI or PI)
            technicalFee = technicalFee + fee.SumFee;
          }

          // This block runs for every non-PEPP fee, whatever bucket it went into above. It again
          // skips invoice IDs containing "st" in any case.
          if (fromInvoiceDelete && !fee.InvoiceIDHospital.ToLower().Contains("st"))
          {
            if ((fee.EntgeltArt.StartsWith("70")) || (fee.EntgeltArt.StartsWith("79")) || (fee.EntgeltArt.StartsWith("86")))
            {
              if (cse.ConsiderFeeForNursingRevenue(fee.InvoiceIDHospital))
              {
                // The last qualifying 70/79/86 fee in iteration order decides the case DRG.
                cse.DRG = fee.DRG.Trim();
              }

              if (fee.DateTo is not null)
              {
                // Dates are overwritten only when the fee carries them, so a fee without dates
                // keeps the earlier values.
                cse.SepDate = fee.DateTo;
              }

              if (fee.DateFrom is not null)
              {
                cse.AdmDate = fee.DateFrom;
              }

              // The day counts are reset for each 70/79/86 fee and refilled from matching Entgelte
              // rows. Without a match, they stay at 0.
              cse.LeaveDays = 0;
              cse.LOS = 0;
              cse.NotPaidDays = 0;

              if ((cse.CaseIDImport != 0) && (fee.InvoiceIDHospital != ""))
              {
                // This issues one database query per qualifying fee. If several rows match, the
                // last one enumerated sets LOS and NotPaidDays.
                foreach (var entgeltkatalog in dbContext.Entgelte.Where(_ => _.Fallnr == cse.CaseIDImport && _.RechnungsNr == fee.InvoiceIDHospital))
                {
                  cse.LOS = entgeltkatalog.BerechneteTage is null ? null : Convert.ToInt32(entgeltkatalog.BerechneteTage);
                  cse.NotPaidDays = entgeltkatalog.TageOhneBerechnung;
                  // Example: BerechneteTage 10 and TageOhneBerechnung 3 give LOS 7.
                  // TageOhneBerechnung 12 gives -2, which is clamped to 0. A null BerechneteTage
                  // leaves LOS null, because null minus a number is null.
                  cse.LOS = cse.LOS - (cse.NotPaidDays ?? 0);
                  if (cse.LOS < 0)
                  {
                    cse.LOS = 0;
                  }
                }
              }
            }

            // Accepted 74/84 fees add up in miscFee, which replaces NursingRevenue at the end of a
            // delete run.
            if ((fee.EntgeltArt.StartsWith("74") || fee.EntgeltArt.StartsWith("84")) && cse.ConsiderFeeForNursingRevenue(fee.InvoiceIDHospital))
            {
              miscFee = miscFee + fee.SumFee;
            }
          }
        }
      }

      // For 301 imports, the Aufenthalt rows override the LOS, SepDate and NotPaidDays set in the
      // fee loop, and the last row wins. No unpaid-day subtraction or zero clamp is applied here.
      if (fromInvoiceDelete && cse.SourceImport == "301" && cse.CaseIDImport.HasValue)
      {
        foreach (var pflegesatz in dbContext.Pflegesaetze.Where(_ => _.Fallnr == cse.CaseIDImport && _.RechnungsNr == "Aufenthalt"))
        {
          cse.LOS = pflegesatz.Anzahl is null ? null : (int?)Convert.ToInt32(pflegesatz.Anzahl);
          cse.SepDate = pflegesatz.bisDatum;
          cse.NotPaidDays = pflegesatz.AnzahlOhne is null ? null : (int?)Convert.ToInt32(pflegesatz.AnzahlOhne);
        }
      }
      // DRGFee includes both medical and nursing, while DRGFeeP holds only medical.
      cse.DRGFee = medicalFee + nursingFee;
      cse.DRGFeeP = medicalFee;
      cse.OtherFee = technicalFee;
      cse.NursingRevenue = okNursingFee;
      if (fromInvoiceDelete)
      {
        // This overwrites the okNursingFee value just assigned and copies the same amount into
        // SimulationVariant.
        cse.NursingRevenue = cse.SimulationVariant.NursingRevenue = miscFee;
        if (cse.SourceImport == "301")
        {
          // This runs after the Pflegesaetze override and uses the DRG set in the loop. For
          // qualifying semi-stationary cases, its LOS and NotPaidDays replace the earlier values.
          CalculateSemiStationaryLos(cse, dbContext);
        }
      }
      cse.ZE = nursingFee;
    }

    /// <summary>
    /// Calculate LOS if matching fees are available for semi-stationary cases
    /// </summary>
    /// <param name="cse"></param>
    /// <param name="dbContext"></param>
    public static void CalculateSemiStationaryLos(this tEvraraCase cse, IXROVOAppDbContext dbContext)
    {
      int los = 0;
      int notPaidDays = 0;

      // Only cases with AdmMode 03 and one of the five listed DRGs (compared case-insensitively)
      // are recomputed. All other cases keep their LOS, NotPaidDays and LeaveDays.
      if (cse.AdmMode != "03")
      {
        // no semi stationary case
        return;
      }

      if ((cse.DRG.ToLower() != "l90b") && (cse.DRG.ToLower() != "l90c") && (cse.DRG.ToLower() != "a90a") && (cse.DRG.ToLower() != "a90b") && (cse.DRG.ToLower() != "l90a"))
      {
        // no semi stationary DRG
        return;
      }

      // Each 71 row of the case is counted once.
      foreach (var fee in dbContext.Pflegesaetze.Where(_ => _.Fallnr == cse.CaseIDImport && _.EntgeltArt.StartsWith("71")))
      {
        // StartsWith("st") is case-sensitive here, unlike the ToLower().Contains checks in
        // SplitFees.
        if (fee.RechnungsNr.StartsWith("st"))
        {
          // storno
          los -= (fee.Anzahl.GetValueOrDefault() + 1);
          notPaidDays -= (fee.AnzahlOhne.GetValueOrDefault());
        }
        else
        {
          // Each row adds Anzahl + 1, and a null Anzahl counts as 0. Example: rows (3, 1) and (2,
          // 0) plus a "st" row (3, 1) give los 4 + 3 - 4 = 3 and notPaidDays 1 + 0 - 1 = 0.
          los += (fee.Anzahl.GetValueOrDefault() + 1);
          notPaidDays += (fee.AnzahlOhne.GetValueOrDefault());
        }
      }

      cse.LOS = los;
      // A net of zero unpaid days is stored as null, not 0.
      if (notPaidDays != 0)
      {
        cse.NotPaidDays = notPaidDays;
      }
      else
      {
        cse.NotPaidDays = null;
      }

      // LeaveDays is cleared for every recomputed semi-stationary case.
      cse.LeaveDays = null;
    }

    /// <summary>
    /// The result counts calendar days with the times dropped. Admission at 23:00 and separation at
    /// 01:00 two days later gives 2. A same-day stay gives 1. A missing date, or separation before
    /// admission, gives null.
    /// </summary>
    public static int? CalculateLos(this tEvraraCase cse)
    {
      if (cse.AdmDate.HasValue && cse.SepDate.HasValue && (cse.AdmDate.Value.Date != cse.SepDate.Value.Date))
      {
        DateTime start = Convert.ToDateTime(cse.AdmDate).Date;
        double days = (Convert.ToDateTime(cse.SepDate).Date - start).TotalDays;
        // Only a negative difference reaches the else branch, because equal dates are excluded by
        // the condition above.
        if (days > 0)
        {
          return Convert.ToInt32(days);
        }
        else
        {
          return null;
        }
      }
      if (cse.AdmDate.HasValue && cse.SepDate.HasValue && (cse.AdmDate.Value.Date == cse.SepDate.Value.Date))
      {
        return 1;
      }
      return null;
    }

    /// <summary>
    /// An empty or null case type maps to ID 1; a name with no match in tEvraraCaseType maps to 0.
    /// </summary>
    public static async Task GetCaseTypeIdFromCaseType(this tEvraraCase cse, IXROVOAppDbContext dbContext, string caseType)
    {
      if (string.IsNullOrEmpty(caseType))
      {
        cse.CaseTypeID = 1;
      }
      else
      {
        // This takes the first row whose Name equals caseType. Only CaseTypeID on the case is
        // assigned, and nothing is saved.
        var ct = await dbContext.tEvraraCaseType.FirstOrDefaultAsync(_ => _.Name == caseType);
        cse.CaseTypeID = ct?.CaseTypeID ?? 0;
      }
    }
  }
}
