/*
 * Holds one case as a flat, mutable IOriginalCase and carries the same header, fee and pseudo
 * department fields as the 301 case result. It adds SumFee and two age values, and its diagnosis
 * and procedure lists use the P21 result types. Invoices, fees and departments use the shared
 * interfaces, and every list is null until assigned.
 */
using Torrador.IXROVO.Database.Interfaces;

namespace Torrador.IXROVO.Database.CustomQueryResults;

public class OriginalP21CaseResult : IOriginalCase
{
    public int CaseIdImport { get; set; }
    public string? IKHospital { get; set; }
    public string? IKEntlStandort { get; set; }
    public string? IKHealthInsurance { get; set; }
    public string? CaseIDHospital { get; set; }
    public string? Entgeltbereich { get; set; }
    public string? Debitors { get; set; }
    public string? VersichStatus { get; set; }
    public string? CardBis { get; set; }
    public IList<IOriginalInvoice>? Invoices { get; set; }
    public string? Sex { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? VersichNr { get; set; }
    public DateTime? DateOfBirth { get; set; }
    public string? EinwArzt { get; set; }
    public string? AdmMode { get; set; }
    public string? AdmModeAddition { get; set; }
    public string? Entry { get; set; }
    public string? AdmDept { get; set; }
    public DateTime? AdmDate { get; set; }
    public DateTime? SepDate { get; set; }
    public string? SepMode { get; set; }
    public string? SepModeAddition { get; set; }
    public int? HMV { get; set; }
    public int? AdmWeight { get; set; }
    public string? DRG { get; set; }
    public string? PEPP { get; set; }
    public bool? IsCanceled { get; set; }
    /// <summary>
    /// Only this case type has SumFee. The 301 case result has no such field.
    /// </summary>
    public decimal? SumFee { get; set; }
    public DateTime? ImportDate { get; set; }
    /// <summary>
    /// Age in years and age in days are separate nullable values. Nothing here derives them from
    /// DateOfBirth, so they hold whatever the caller sets.
    /// </summary>
    public int? AgeInYears { get; set; }
    public int? AgeInDays { get; set; }
    public int? LOS { get; set; }
    public int? NotPaidDays { get; set; }
    public decimal? DRGFee { get; set; }
    public decimal? DRGFeeP { get; set; }
    public decimal? OtherFee { get; set; }
    public decimal? NursingRevenue { get; set; }
    public string? SourceImport { get; set; }
    public decimal? ZE { get; set; }
    public bool IsPeppCase { get; }

    public int? LeaveDays { get; set; }

    /// <summary>
    /// Because the list is typed to the P21 class, a list of 301 diagnoses cannot be assigned here,
    /// even though both case types implement IOriginalCase.
    /// </summary>
    public IList<OriginalP21DiagnosisResult>? Diagnoses { get; set; }

    public IList<OriginalP21ProcedureResult>? Procedures { get; set; }

    public IList<IOriginalFee>? Fees { get; set; }

    public IList<IOriginalDepartment>? Departments { get; set; }

    /// <summary>
    /// The defaults match those of the 301 case result. Each new instance starts with them until
    /// they are overwritten.
    /// </summary>
    public string? PseudoDeptCode0 { get; set; } = "0000";
    public string? PseudoDeptCode1 { get; set; } = "0001";
    public string? PseudoDeptCode2 { get; set; } = "0002";
    public string? PseudoDeptCode3 { get; set; } = "0003";
    public string? DeptType { get; set; }
    public int? LosCalculated { get; set; }
}
