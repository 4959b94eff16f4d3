/*
 * Builds a new case's department list from data-warehouse department rows joined to the imported
 * case, and takes the case's LOS and unpaid days from the imported case. LoadP21Departments
 * queries the case and its department rows, clears the case's departments, and passes each row to
 * CalculateTEvraraDepartment. That method adds the row to the case and updates running counters
 * held in ref locals, which carry state from one row to the next. GetCaseTypeIdFromCaseType turns
 * a case type name into its ID with a case-insensitive lookup.
 */
using System.Linq;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables.Extensions;
using Torrador.IXROVO.Database.Views;
using Microsoft.EntityFrameworkCore;
using Serilog;

namespace Torrador.IXROVO.Database.Helper;

public static partial class ComplaintHelper
{
    

    /// <summary>
    /// Loads the p21 departments for the case and calculates the LOS
    /// </summary>
    /// <param name="dbContext"></param>
    /// <param name="case21">The case21.</param>
    /// <param name="newCase">The new case.</param>
    private static void LoadP21Departments(IXROVOAppDbContext dbContext, vP21Case case21, tEvraraCase newCase)
    {
        // Holds the previous call's return value, whether the last normal period began and ended
        // on the same day, and passes it into the next call.
        var addLastSepDat = false;
        var lastPeriodTakeSepDat = false;
        var los = 0;
        var leaveDays = 0;
        var notPaidDays = 0;
        
        ArgumentNullException.ThrowIfNull(dbContext.tDwhFall);
        ArgumentNullException.ThrowIfNull(dbContext.tDwhAbteilung);

      // The query is deferred, so the Any check and the foreach below each run it against the
      // database.
      var fall = dbContext.tDwhFall.Where(f => f.auto_fallId == case21.CaseIDImport);
      // GroupJoin with DefaultIfEmpty forms a left join, and the null filter drops unmatched rows.
      // The result is one pair per department row that matches the case on IK, discharge year,
      // site and case number.
      var dwhJoinAbteilung = fall.
          GroupJoin(dbContext.tDwhAbteilung, f => new {f.key_Ik, f.key_EntlJahr, f.key_EntlStandort, f.key_FallNr}, a => new {a.key_Ik, a.key_EntlJahr, a.key_EntlStandort, a.key_FallNr}, (dwhFall, dwhAbteilung) => new { dwhFall, dwhAbteilung })
          .SelectMany(i => i.dwhAbteilung.DefaultIfEmpty(), (dwhFall, dwhAbteilung) => new
          { dwhFall = dwhFall.dwhFall, dwhAbteilung })
          .Where(i => i.dwhAbteilung != null);
      
      // If the imported case has no matching department rows, the calculated LOS comes from the
      // case itself.
      if (!dwhJoinAbteilung.Any())
      {
          // doesn't have any department
          newCase.LOScalculated = newCase.CalculateLos();
      }
      
      // Clearing first means a repeated load replaces the department list rather than adding to
      // it.
      newCase.tEvraraDepartments.Clear();
        var lastDept = string.Empty;
        var lastSep = DateTime.MinValue;
        foreach(var d in dwhJoinAbteilung.Select(pf => new tEvraraDepartment
                {
                    CaseID = pf.dwhFall.auto_fallId,
                    SeqNum = (int)pf.dwhAbteilung.key_LfdNr,
                    EntryDate = pf.dwhAbteilung.DatumZugang,
                    SepDate = pf.dwhAbteilung.DatumAbgang,
                    DeptCode = pf.dwhAbteilung.Abt,
                    LOS = 0,
                    LeaveDays = 0
                })
        )
        {
            // The same-day flag is threaded through each call, and the other counters are updated
            // by reference.
            addLastSepDat = CalculateTEvraraDepartment(newCase, d, addLastSepDat, ref lastPeriodTakeSepDat, ref los, ref leaveDays, ref notPaidDays, ref lastDept, ref lastSep);
        }

        newCase.LeaveDays = 0;

        // Calculate LOS in Case
        var caseLOS = case21.LOS.GetValueOrDefault();
        var caseLeaveDays = case21.LeaveDays.GetValueOrDefault();
        
        // A null LeaveDays on the imported case leaves NotPaidDays null, and the positive-value
        // branch below then leaves it unchanged.
        newCase.NotPaidDays = case21.LeaveDays;
        newCase.LOS = caseLOS;

        // Only a positive count is written here. Zero or negative values keep the raw value
        // assigned above.
        if (caseLeaveDays > 0)
        {
            newCase.NotPaidDays = caseLeaveDays;
        }
    }

    /// <summary>
    /// Adds the department to the case and accumulates LOS, leave days and not paid days
    /// </summary>
    /// <returns>Whether the last period started and ended on the same day.</returns>
    private static bool CalculateTEvraraDepartment(tEvraraCase newCase, tEvraraDepartment d, bool isLastPeriodSameDay, ref bool hasPeriodNotSameDayInLastChain, ref int los, ref int leaveDays, ref int notPaidDays, ref string lastDept, ref DateTime lastSep)
    {
        // Do not count Pseudo Departments 
        if (newCase.IsPeppCase == true && d.DeptCode != tEvraraCaseExtensions.PseudoDeptCode0 && d.DeptCode != tEvraraCaseExtensions.PseudoDeptCode1 && d.DeptCode != tEvraraCaseExtensions.PseudoDeptCode2 && d.DeptCode != tEvraraCaseExtensions.PseudoDeptCode3)
        {
            if (d.EntryDate.HasValue == true)
            {
                if (d.SepDate.HasValue == true)
                {
                    // The count includes both the entry and separation days. For example, entry on
                    // the 3rd and separation on the 5th gives 3. Other departments keep the LOS of
                    // 0 they were created with.
                    d.LOS = (int)((d.SepDate.Value.Date - d.EntryDate.Value.Date).TotalDays + 1);
                }
            }
        }

        d.CaseID = newCase.CaseID;
        newCase.tEvraraDepartments.Add(d);

        var followsSameDayPeriod = false;
        // PseudoDeptCode3 closes the current chain of periods and resets both chain flags for the
        // next one.
        if (d.DeptCode == tEvraraCaseExtensions.PseudoDeptCode3) // Schlussabteilung ?
        {
            // accumulate and reset LOS
            if (isLastPeriodSameDay == true && hasPeriodNotSameDayInLastChain == false)
            {
                // A chain made only of same-day periods adds one day in total, instead of one per
                // period.
                los = los + 1;
            }

            isLastPeriodSameDay = false;
            hasPeriodNotSameDayInLastChain = false;

            if (d.EntryDate.HasValue == true)
            {
                if (d.SepDate.HasValue == true)
                {
                    if (d.EntryDate.Value.Date != d.SepDate.Value.Date)
                    {
                        leaveDays = leaveDays + d.LOS.GetValueOrDefault(0);
                    }
                }
            }

            var localLOS = d.LOS.GetValueOrDefault(0);
            if (localLOS > 0)
            {
                d.LeaveDays = localLOS;
                d.LOS = 0;
            }
        }
        else if (d.DeptCode == tEvraraCaseExtensions.PseudoDeptCode1 || d.DeptCode == tEvraraCaseExtensions.PseudoDeptCode2)
        {
            // accumulate urlaub
            if (d.EntryDate.HasValue == true)
            {
                if (d.SepDate.HasValue == true)
                {
                    // Periods that start and end on the same day add nothing to the unpaid days.
                    if (d.EntryDate.Value.Date != d.SepDate.Value.Date)
                    {
                        notPaidDays = notPaidDays + d.LOS.GetValueOrDefault(0);
                    }
                }
            }
        }
        else
        {
            // Normal value department
            if (d.EntryDate.HasValue == true && d.SepDate.HasValue == true && d.EntryDate.Value.Date == d.SepDate.Value.Date && d.LOS.GetValueOrDefault(0) > 0)
            {
                // same day: Store last add sepDate
                isLastPeriodSameDay = true;
            }
            else
            {
                // Remembering that a same-day period came just before stops the same-department
                // deduction below for this row.
                if (isLastPeriodSameDay == true)
                {
                    followsSameDayPeriod = true;
                }

                isLastPeriodSameDay = false;
                hasPeriodNotSameDayInLastChain = true;

                // accumulate
                los = los + d.LOS.GetValueOrDefault(0);
                notPaidDays = notPaidDays + d.LeaveDays.GetValueOrDefault(0);
            }
        }

        // If the same department continues on the day the previous row ended, that day is taken
        // off once. For example, dept A leaves on the 5th and dept A enters on the 5th, so los
        // drops by 1 when it is positive. The comparison uses the full DateTime, time of day
        // included.
        if (!string.IsNullOrEmpty(lastDept) && lastDept == d.DeptCode && !followsSameDayPeriod)
        {
            if (d.SepDate.HasValue == true)
            {
                if (lastSep == d.EntryDate.GetValueOrDefault() && los > 0)
                {
                    // same department continues on the day of the last separation: that day counts only once
                    los = los - 1;
                }
            }
        }
        lastDept = d.DeptCode;
        // lastSep keeps the last known separation, so a row without a SepDate leaves the earlier
        // value in place.
        if (d.SepDate.HasValue == true)
        {
            lastSep = (DateTime)d.SepDate;
        }

        return isLastPeriodSameDay;
    }
    
    /// <summary>
    /// Returns 1 for a null name, 0 when no case type matches, and otherwise the matching
    /// CaseTypeID.
    /// </summary>
    private static async Task<int> GetCaseTypeIdFromCaseType(IXROVOAppDbContext dbContext, string? casetype)
    {
        if (casetype == null)
        {
            return 1;
        }

        ArgumentNullException.ThrowIfNull(dbContext.tEvraraCaseType);
        // Both sides are lowercased for a case-insensitive match. If several names match, the
        // first row returned is used.
        var evraraCaseType = await dbContext.tEvraraCaseType.FirstOrDefaultAsync(t => t.Name.ToLower() == casetype.ToLower());
        if (evraraCaseType != null)
        {
            return evraraCaseType.CaseTypeID;
        }
        return 0;
    }
}
