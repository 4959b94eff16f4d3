/*
 * Derives a case's length of stay, leave days and unpaid days by walking its department rows in
 * order and writing the totals back onto the case. Rows with PseudoDeptCode3 count as leave, rows
 * with PseudoDeptCode1 or PseudoDeptCode2 count as unpaid, and other rows add to the stay. For 301
 * cases, unpaid days stored in the database can reduce the stay, and
 * FeeHelper.CalculateSemiStationaryLos then runs. The case fields are rewritten after every row,
 * so the values left after the last row are the ones that remain.
 */
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Tables;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database.Helper
{
  public static class DepartmentHelper
  {
    public static async Task CalculateDepartments(IXROVOAppDbContext dbContext, IOriginalCase cse, bool isCase301)
    {
      if (cse.Departments != null)
      {
        var sumTageOhneBerechnung = 0;
        var los = 0;
        int notPaidDays = 0;
        bool komplementaerWaehrendKH = false;
        bool pflegeWaehrendKH = false;
        var deptPrev = "";
        var sepPrev = DateTime.MinValue;
        foreach (var d in cse.Departments)
        {
          if (cse.IsPeppCase)
          {
            if (d.DeptCode != cse.PseudoDeptCode0 &&
                d.DeptCode != cse.PseudoDeptCode1 &&
                d.DeptCode != cse.PseudoDeptCode2 &&
                d.DeptCode != cse.PseudoDeptCode3)
            {
              if (d.EntryDate != null && d.SepDate != null)
              {
                // The length is counted inclusively, so an entry on the 1st and a separation on
                // the 3rd gives 3.
                d.LOS = (d.SepDate.Value.Date - d.EntryDate.Value.Date).Days + 1;
              }
            }
          }
          bool dublette = false;
          if (d.DeptCode == cse.PseudoDeptCode3)
          {
            // A pending same-day stay with no full-length stay since the last leave row adds one
            // day before both flags reset.
            if (komplementaerWaehrendKH && !pflegeWaehrendKH) { los ++; }
            komplementaerWaehrendKH = false;
            pflegeWaehrendKH = false;

            if (d != null && d!.EntryDate != null && d.SepDate != null && d.EntryDate.Value.Date != d.SepDate.Value.Date)
            {
              sumTageOhneBerechnung += d.LOS ?? 0;
            }

            // A positive leave length moves into LeaveDays and the row's LOS becomes 0, so LOS 4
            // becomes LeaveDays 4 and LOS 0.
            int losV = d.LOS ?? 0;
            if (losV > 0)
            {
              d.LeaveDays = losV;
              d.LOS = 0;
            }
          }
          else if (d.DeptCode == cse.PseudoDeptCode1 || d.DeptCode == cse.PseudoDeptCode2)
          {
            if (d.EntryDate != null && d.SepDate != null && d.EntryDate.Value.Date != d.SepDate.Value.Date)
            {
              notPaidDays += d.LOS ?? 0;
            }
          }
          else
          {
            // A same-day stay with a positive length is remembered; if no full-length stay
            // follows, it adds one day at the next PseudoDeptCode3 row, or else at the last row.
            if (d.EntryDate != null && d.SepDate != null && d.EntryDate.Value.Date == d.SepDate.Value.Date)
            {
              if ((d.LOS ?? 0) > 0)
              {
                komplementaerWaehrendKH = true;
              }
            }
            else
            {
              if (komplementaerWaehrendKH)
              {
                // A full-length stay that directly follows a same-day stay skips the adjacency
                // deduction below.
                dublette = true;
              }
              komplementaerWaehrendKH = false;
              pflegeWaehrendKH = true;
              los += d.LOS ?? 0;

              notPaidDays += d.LeaveDays ?? 0;
            }
          }
          // Two rows in the same department, where the exact entry DateTime equals the previous
          // separation, lose one shared day: stays from the 1st to the 3rd and from the 3rd to the
          // 5th count 3 + 3 - 1 = 5.
          if (deptPrev != "" && deptPrev == d.DeptCode && !dublette)
          {
            if (d.SepDate != null && sepPrev == d.EntryDate && los > 0)
            {
              los -= 1;
            }
          }
          deptPrev = d.DeptCode;
          if (d.SepDate != null) sepPrev = d.SepDate.Value;

          if (komplementaerWaehrendKH && !pflegeWaehrendKH && d == cse.Departments[^1]) { los ++; }
          if (isCase301)
          {
            // The charge lookup only runs when the case has no Pflegesaetze row with AbtID "0001"
            // or "0002" and no leave days have been summed.
            if (!(await dbContext.Pflegesaetze.AnyAsync(p => p.Fallnr == cse.CaseIdImport && (p.AbtID == "0001" || p.AbtID == "0002")).ConfigureAwait(false)) && sumTageOhneBerechnung == 0)
            {
              // Only charges whose invoice number lacks an "st" prefix and whose number without
              // "st" is not shared by several rows are used. Each one sets notPaidDays when its
              // value is non-null and subtracts it from los, with los floored at 0.
              await dbContext.Entgelte
                .Where(e => e.Fallnr == cse.CaseIdImport && !e.RechnungsNr.StartsWith("st") &&
                    !(dbContext.Entgelte
                    .Where(e2 => e2.Fallnr == cse.CaseIdImport)
                    .GroupBy(e2 => e2.RechnungsNr.Replace("st", ""))
                    .Where(group => group.Count() > 1)
                    .Select(group => group.Key)
                    .Contains(e.RechnungsNr.Replace("st", ""))))
                .Select(e => e.TageOhneBerechnung).ForEachAsync(toB =>
            {
              if (toB != null) { notPaidDays = (int)toB; }

              los -= notPaidDays;

              if (los < 0)
              {
                los = 0;
              }
            }).ConfigureAwait(false);
            }
          }
          else
          {
            sumTageOhneBerechnung = 0;
            cse.LeaveDays = 0;
            los = cse.LOS ?? 0;
            notPaidDays = cse.LeaveDays ?? 0;
            cse.NotPaidDays = cse.LeaveDays ?? 0;
          }
          // LeaveDays and NotPaidDays are only overwritten when their running counts are positive.
          cse.LOS = los;
          if (sumTageOhneBerechnung > 0)
          {
            cse.LeaveDays = sumTageOhneBerechnung;
          }
          if (notPaidDays > 0)
          {
            cse.NotPaidDays = notPaidDays;
          }
          if (isCase301){ await FeeHelper.CalculateSemiStationaryLos(dbContext, cse).ConfigureAwait(false);}
        }
      }
    }
  }
}
