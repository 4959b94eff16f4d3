/*
 * Fills a complaint's summary fields from its simulation variants and archived original case data,
 * and resolves its main and internal department. InitValuesFromCases takes the first case of each
 * chosen variant (the original, the first final variant, and the first variant whose
 * SimulationTypeID is 2, 6, or 3 or 4) and copies DRG, length of stay, cost weight and amount
 * differences. Where a variant is missing or has no cases, it clears that group of fields. The
 * department methods read the archived original's department list, or else its admitting
 * department, and match codes against the tEvraraInternalDepartment table through the database
 * context.
 */
using Torrador.IXROVO.Database.Tables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Complaint = Torrador.IXROVO.Database.Tables.tEvraraComplaint;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;

namespace Torrador.IXROVO.Database.Helper;

public static partial class ComplaintHelper
{
    /// <summary>
    /// Runs synchronously and returns a completed task. The final, type 2, type 6 and hospital
    /// variant blocks are independent, but each of them reads OriginalSum, so the original block
    /// must run first.
    /// </summary>
    private static Task InitValuesFromCases(Complaint complaint)
    {
        tEvraraSimulationVariant? original = complaint.SimulationVariantOriginal;

        if (original != null && original.Cases.Any())
        {
            var @case = original.Cases.FirstOrDefault();
            // Only the original uses PEPP as a fallback when DRG is null. A missing case gives an
            // empty string here rather than null.
            complaint.DrgOriginal = @case != null ? (@case.DRG ?? @case.PEPP)?.Trim() : string.Empty;
            complaint.LengthOfStayOriginal = original.SumLos;
            complaint.IsCalculatedLos = original.IsCalculatedLos;
            // A null cost weight sum is stored as 0, not null. The other variant blocks do the
            // same.
            complaint.CostWeightOriginal = decimal.ToDouble(original.SumCostWeights ?? 0);
            complaint.CaseTypeIdOriginal = @case?.CaseTypeID;
            complaint.OriginalSum = original.SumFee;

            // Keeps a diagnosis that is already set and only fills a blank one from the case.
            if (string.IsNullOrEmpty(complaint.PDxOriginal))
            {
                complaint.PDxOriginal = @case?.PrimaryDiagnosis?.Code;
            }
        }

        tEvraraSimulationVariant? final = complaint.SimulationVariants?.FirstOrDefault(v => v.IsFinal);
        if (final != null && final.Cases.Any())
        {
            var @case = final.Cases.FirstOrDefault();
            complaint.DrgFinal = @case?.DRG?.Trim();
            complaint.LengthOfStayFinal = final.SumLos;
            complaint.CostweightFinal = decimal.ToDouble(final.SumCostWeights ?? 0);
            complaint.CaseTypeIdFinal = @case?.CaseTypeID;

            // FinalSum is not set in this method, so it must already hold a value. Example:
            // OriginalSum 1000 and FinalSum 800 give 2, equal sums give 1, and FinalSum 1200 gives
            // 3.
            if (complaint.OriginalSum.HasValue && complaint.FinalSum.HasValue)
            {
                complaint.ResultID = complaint.OriginalSum == complaint.FinalSum
                    ? 1
                    : complaint.OriginalSum > complaint.FinalSum
                        ? 2
                        : 3;
            }
            else
            {
                complaint.ResultID = null;
            }
        }
        else
        {
            // PDxFinal is cleared here even though the matching branch never sets it.
            complaint.DrgFinal = null;
            complaint.LengthOfStayFinal = null;
            complaint.CostweightFinal = null;
            complaint.CaseTypeIdFinal = null;
            complaint.PDxFinal = null;
            complaint.ResultID = null;
        }

        tEvraraSimulationVariant? simulationVariant = complaint.SimulationVariants?.FirstOrDefault(v => v.SimulationTypeID == 2);
        if (simulationVariant != null && simulationVariant.Cases.Any())
        {
            var @case = simulationVariant.Cases.FirstOrDefault();
            complaint.DrgHealthInsurance = @case?.DRG?.Trim();
            complaint.LengthOfStayHealthInsurance = simulationVariant.SumLos;
            complaint.CostweightHealthInsurance = decimal.ToDouble(simulationVariant.SumCostWeights ?? 0);
            // A positive difference means the health insurance sum is higher. For example, 1200
            // minus an OriginalSum of 1000 gives 200. HealthInsuranceSum is read but not set here,
            // though the else branch clears it.
            complaint.HealthInsuranceDiffAmount = complaint.OriginalSum != null && complaint.HealthInsuranceSum != null
                ? complaint.HealthInsuranceSum.Value - complaint.OriginalSum.Value
                : null;
        }
        else
        {
            complaint.DrgHealthInsurance = null;
            complaint.LengthOfStayHealthInsurance = null;
            complaint.CostweightHealthInsurance = null;
            complaint.HealthInsuranceSum = null;
            complaint.HealthInsuranceDiffAmount = null;
        }

        tEvraraSimulationVariant? simulationVariantFirst = complaint.SimulationVariants.FirstOrDefault(v => v.SimulationTypeID == 6);
        if (simulationVariantFirst != null && simulationVariantFirst.Cases?.Any() == true)
        {
            var @case = simulationVariantFirst.Cases.FirstOrDefault();
            complaint.CostWeightFirst = decimal.ToDouble(simulationVariantFirst.SumCostWeights ?? 0);
            complaint.DRGFirst = @case?.DRG?.Trim();
            complaint.LengthOfStayFirst = simulationVariantFirst.SumLos;
            complaint.PDXFirst = @case?.PrimaryDiagnosis?.Code;
            // Same pattern as the health insurance block, with FirstSum minus OriginalSum.
            // FirstSum is cleared only when no type 6 variant with cases exists.
            complaint.DiffAmountFirst = complaint.OriginalSum != null && complaint.FirstSum != null
                ? complaint.FirstSum.Value - complaint.OriginalSum.Value
                : null;
        }
        else
        {
            complaint.CostWeightFirst = null;
            complaint.DiffAmountFirst = null;
            complaint.DRGFirst = null;
            complaint.LengthOfStayFirst = null;
            complaint.PDXFirst = null;
            complaint.FirstSum = null;
        }

        // Matches either type 3 or type 4 and takes whichever comes first in the collection.
        tEvraraSimulationVariant? simVarHospital = complaint.SimulationVariants.FirstOrDefault(v => v.SimulationTypeID is 3 or 4);
        if (simVarHospital != null && simVarHospital.Cases?.Any() == true)
        {
            var @case = simVarHospital.Cases.FirstOrDefault();
            complaint.DrgHospital = @case?.DRG?.Trim();
            complaint.LengthOfStayHospital = simVarHospital.SumLos;
            complaint.CostweightHospital = decimal.ToDouble(simVarHospital.SumCostWeights ?? 0);
            complaint.HospitalDiffAmount = complaint.OriginalSum != null && complaint.HospitalSum != null
                ? complaint.HospitalSum.Value - complaint.OriginalSum.Value
                : null;
        }
        else
        {
            complaint.DrgHospital = null;
            complaint.LengthOfStayHospital = null;
            complaint.CostweightHospital = null;
            complaint.HospitalSum = null;
            complaint.HospitalDiffAmount = null;
        }

        // Without an archived original, the reference number and both invoice date fields keep
        // their current values.
        if (complaint.SimulationVariantArchiveOriginal == null)
        {
            return Task.CompletedTask;
        }

        // HealthInsuranceRefNo may be null here and then counts as blank. It is
        // only filled when blank, from the first archived case.
        if (string.IsNullOrEmpty(complaint.HealthInsuranceRefNo?.Trim()))
        {
            if (complaint.SimulationVariantArchiveOriginal.Cases?.Any() == true)
            {
                // The value is taken from the first archived case only, and it may itself be null.
                complaint.HealthInsuranceRefNo = complaint.SimulationVariantArchiveOriginal.Cases.FirstOrDefault()?.VersichNr;
            }
        }

        DateTime lastDate = default;
        // The inner Where is evaluated lazily and reads the captured lastDate, so each yielded
        // invoice is newer than all previous ones, and the loop ends on the maximum. For invoices
        // on day 5, day 3 and day 9 in that order, day 5 is taken, day 3 is skipped, and day 9 is
        // taken. Only invoices whose InvoiceType ends in "2" count.
        foreach (var invoice in complaint.SimulationVariantArchiveOriginal.Cases
                     .SelectMany(@case => @case.tEvraraInvoices.Where(invoice => invoice.InvoiceDate != null && invoice.InvoiceType != null && invoice.InvoiceType.EndsWith("2")).Where(invoice => invoice.InvoiceDate > lastDate)))
        {
            lastDate = invoice.InvoiceDate!.Value;
        }

        // Still default means no invoice qualified, and in that case the existing LastInvoiceDate
        // is left unchanged.
        if (lastDate > default(DateTime))
        {
            complaint.LastInvoiceDate = lastDate;
        }

        DateTime lastInDate = default;
        // Uses the same running-maximum pattern as above, applied to the health insurance receipt
        // date.
        foreach (var invoice in complaint.SimulationVariantArchiveOriginal.Cases
                     .SelectMany(@case => @case.tEvraraInvoices.Where(invoice => invoice.InvoiceInDateHealthinsurance != null && invoice.InvoiceType != null && invoice.InvoiceType.EndsWith("2")).Where(invoice => invoice.InvoiceInDateHealthinsurance > lastInDate)))
        {
            lastInDate = invoice.InvoiceInDateHealthinsurance!.Value;
        }

        if (lastInDate > default(DateTime))
        {
            complaint.LastInvoiceInDateHealthInsurance = lastInDate;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Looks up the department by ExternalDeptCode, while GetInternalDepartment matches
    /// InternalDeptCode. A complaint that already has an InternalDepartmentID is never looked up
    /// again. If no row matches, the ID stays null.
    /// </summary>
    private static async Task AssignInternalDepartment(IXROVOAppDbContext dbContext, Complaint complaint)
    {
        if (string.IsNullOrEmpty(complaint.MainDepartment) || complaint.InternalDepartmentID.HasValue)
        {
            return; // already assigned or no department
        }

        // The DbSet is checked before querying it.
        ArgumentNullException.ThrowIfNull(dbContext.tEvraraInternalDepartment, "dbContext.tEvraraInternalDepartment");
        var dept = await dbContext.tEvraraInternalDepartment.FirstOrDefaultAsync(d => d.ExternalDeptCode == complaint.MainDepartment);
        if (dept != null)
        {
            complaint.InternalDepartmentID = dept.InternalDepartmentID;
        }
    }

    /// <summary>
    /// This method does not overwrite an existing MainDepartment. If the department list is empty,
    /// it falls back to the case's admitting department, again only while MainDepartment is empty.
    /// </summary>
    private static async Task GetMainDepartmentFromDepartment(IXROVOAppDbContext dbContext, Complaint complaint)
    {
        // Materialized once so that Any and LastOrDefault do not enumerate the source twice.
        var departments = GetSimulationVariantArchiveOriginalDepartments(complaint).ToList();
        if (departments.Any() && string.IsNullOrEmpty(complaint.MainDepartment))
        {
            // get last department in list
            var dept = departments.LastOrDefault();
            if (dept != null)
            {
                // The stored main department is the external DeptCode, but the lookup uses
                // DeptCodeIntern. Unlike AssignInternalDepartment, this overwrites
                // InternalDepartmentID whenever a match is found.
                complaint.MainDepartment = dept.DeptCode;
                var intAdm = await GetInternalDepartment(dbContext, dept.DeptCodeIntern).ConfigureAwait(false);
                if (intAdm != null)
                {
                    complaint.InternalDepartmentID = intAdm.InternalDepartmentID;
                }
            }
        }
        else if (string.IsNullOrEmpty(complaint.MainDepartment) && complaint.SimulationVariantArchiveOriginal != null && complaint.SimulationVariantArchiveOriginal.Cases.Any())
        {
            // Only the first archived case's admitting department is tried. The same code is used
            // both as MainDepartment and as the internal code to look up.
            var @case = complaint.SimulationVariantArchiveOriginal.Cases.FirstOrDefault();
            if (!string.IsNullOrEmpty(@case?.AdmDept))
            {
                complaint.MainDepartment = @case.AdmDept;
                var adm = await GetInternalDepartment(dbContext, @case.AdmDept).ConfigureAwait(false);
                if (adm != null)
                {
                    complaint.InternalDepartmentID = adm.InternalDepartmentID;
                }
            }
        }
    }

    /// <summary>
    /// Returns the department list of the first case that has any departments. Lists from other
    /// cases are not merged. A missing archive or a missing case list gives an empty sequence.
    /// </summary>
    private static IEnumerable<tEvraraDepartment> GetSimulationVariantArchiveOriginalDepartments(Complaint complaint)
    {
        if (complaint.SimulationVariantArchiveOriginal?.Cases == null)
        {
            return Enumerable.Empty<tEvraraDepartment>();
        }

        var departments = complaint
            .SimulationVariantArchiveOriginal
            .Cases
            .FirstOrDefault(x => x.tEvraraDepartments != null && x.tEvraraDepartments.Any())
            ?.tEvraraDepartments;

        return departments ?? Enumerable.Empty<tEvraraDepartment>();
    }

    private static async Task<tEvraraInternalDepartment?> GetInternalDepartment(IXROVOAppDbContext dbContext, string internalDepartmentCode)
    {
        // An empty code returns null without a database query.
        if (string.IsNullOrEmpty(internalDepartmentCode))
        {
            return null;
        }
        ArgumentNullException.ThrowIfNull(dbContext.tEvraraInternalDepartment, "dbContext.tEvraraInternalDepartment");
        // Rows with an empty InternalDeptCode are excluded, and the first matching row wins if
        // codes are duplicated.
        return await dbContext.tEvraraInternalDepartment.FirstOrDefaultAsync(d => !string.IsNullOrEmpty(d.InternalDeptCode) && d.InternalDeptCode == internalDepartmentCode);
    }
}
