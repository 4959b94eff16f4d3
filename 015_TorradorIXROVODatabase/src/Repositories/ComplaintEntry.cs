/*
 * Describes one complaint as a flat row of case, patient, billing, DRG, length-of-stay,
 * cost-weight, workflow, document and court-proceeding fields, each a public settable property
 * with no logic of its own. Every property carries a GridColumnOrder attribute whose first
 * argument is a string key, in most cases equal to the property name. A few pass further
 * arguments, and PatientSex and OriginalSum carry extra cell-template, unbound-type or
 * display-format attributes. Money is held as decimal, cost weights as double and counts as int,
 * and nearly every field is nullable, so an absent value stays distinct from zero or false.
 */
using Torrador.IXROVO.Database.Attributes;

namespace Torrador.IXROVO.Database.Repositories;

/// <summary>
/// Has no constructor or validation, so a new instance starts with every nullable member null, the
/// non-nullable ints and bools at 0 and false, and the two non-nullable dates at DateTime.MinValue.
/// </summary>
public class ComplaintEntry
{
    /// <summary>
    /// Non-nullable, so a row that never had its identifier set reads as 0 rather than null.
    /// </summary>
    [GridColumnOrder("ComplaintID")]
    public int ComplaintID { get; set; }

    [GridColumnOrder("CaseIDsHospital")] public string? CaseIDsHospital { get; set; }

    /// <summary>
    /// The key here is PatientLastName, not the property name, so any lookup of this column by key
    /// has to use that string.
    /// </summary>
    [GridColumnOrder("PatientLastName")] public string? PatientName { get; set; }

    /// <summary>
    /// The only property with a cell template and an unbound-data-type marker; the template is
    /// referenced only by its string name.
    /// </summary>
    [GridColumnOrder("PatientSex")]
    [GridColumnCellTemplate("GridColumnSexCellTemplate")]
    [GridColumnUnboundDataType]
    public string? PatientSex { get; set; }

    [GridColumnOrder("PatientSex")] public DateTime? PatientDateOfBirth { get; set; }

    /// <summary>
    /// C2 is the .NET currency format with two decimals, taken from the current culture: 1234.5
    /// shows as $1,234.50 under en-US and as 1.234,50 € under de-DE. No other sum here sets a
    /// format.
    /// </summary>
    [GridColumnOrder("OriginalSum")]
    [GridColumnDisplayFormat("{0:C2}")]
    public decimal? OriginalSum { get; set; }

    /// <summary>
    /// Sums use decimal, which keeps base-ten cents exact: 0.10m + 0.20m equals 0.30m, which the
    /// double cost weights below could not promise.
    /// </summary>
    [GridColumnOrder("FirstSum")] public decimal? FirstSum { get; set; }

    [GridColumnOrder("FinalSum")] public decimal? FinalSum { get; set; }

    [GridColumnOrder("FinalDiffAmount")] public decimal? FinalDiffAmount { get; set; }

    [GridColumnOrder("HealthInsuranceSum")]
    public decimal? HealthInsuranceSum { get; set; }

    [GridColumnOrder("HospitalSum")] public decimal? HospitalSum { get; set; }

    [GridColumnOrder("HealthInsuranceID")] public int? HealthInsuranceID { get; set; }

    [GridColumnOrder("HealthInsuranceRefNo")]
    public string? HealthInsuranceRefNo { get; set; }

    [GridColumnOrder("LastInvoiceDate")] public DateTime? LastInvoiceDate { get; set; }

    [GridColumnOrder("HealthInsuranceIk")] public string? HealthInsuranceIk { get; set; }

    [GridColumnOrder("HealthInsuranceName")]
    public string? HealthInsuranceName { get; set; }

    /// <summary>
    /// Non-nullable, so it reads false when unset, while FinishedOn and FinishedByUser below stay
    /// null; nothing in this type keeps the three in step.
    /// </summary>
    [GridColumnOrder("IsFinished")] public bool IsFinished { get; set; }

    [GridColumnOrder("ReasonText")] public string? ReasonText { get; set; }

    [GridColumnOrder("MethodText")] public string? MethodText { get; set; }

    [GridColumnOrder("AdditionalReasonText")]
    public string? AdditionalReasonText { get; set; }

    [GridColumnOrder("CauseText")] public string? CauseText { get; set; }

    [GridColumnOrder("StatusText")] public string? StatusText { get; set; }

    [GridColumnOrder("PatientStayFrom")] public DateTime? PatientStayFrom { get; set; }

    [GridColumnOrder("PatientStayTo")] public DateTime? PatientStayTo { get; set; }

    [GridColumnOrder("ExaminationOn")] public DateTime? ExaminationOn { get; set; }

    [GridColumnOrder("DrgOriginal")] public string? DrgOriginal { get; set; }

    [GridColumnOrder("DrgFinal")] public string? DrgFinal { get; set; }

    [GridColumnOrder("DrgHealthInsurance")]
    public string? DrgHealthInsurance { get; set; }

    [GridColumnOrder("DrgHospital")] public string? DrgHospital { get; set; }

    /// <summary>
    /// A nullable bool gives three states: true, false, or null when the change is unknown.
    /// </summary>
    [GridColumnOrder("DrgChanged")] public bool? DrgChanged { get; set; }

    /// <summary>
    /// Lengths of stay are whole counts held as int?, so null marks a missing value rather than a
    /// stay of zero.
    /// </summary>
    [GridColumnOrder("LengthOfStayOriginal")]
    public int? LengthOfStayOriginal { get; set; }

    [GridColumnOrder("LengthOfStayFinal")] public int? LengthOfStayFinal { get; set; }

    [GridColumnOrder("LengthOfStayHealthInsurance")]
    public int? LengthOfStayHealthInsurance { get; set; }

    [GridColumnOrder("LengthOfStayFirst")] public int? LengthOfStayFirst { get; set; }

    [GridColumnOrder("LengthOfStayFirst")] public int? LengthOfStayHospital { get; set; }

    [GridColumnOrder("LengthOfStayChange")]
    public int? LengthOfStayChange { get; set; }

    /// <summary>
    /// Cost weights are double, so comparing two of them with == can fail after rounding; for
    /// example, 0.1 + 0.2 as double is not equal to 0.3.
    /// </summary>
    [GridColumnOrder("CostWeightOriginal")]
    public double? CostWeightOriginal { get; set; }

    [GridColumnOrder("CostweightFinal")] public double? CostweightFinal { get; set; }

    [GridColumnOrder("CostweightHealthInsurance")]
    public double? CostweightHealthInsurance { get; set; }

    [GridColumnOrder("CostweightHospital")]
    public double? CostweightHospital { get; set; }

    [GridColumnOrder("CostweightChange")] public double? CostweightChange { get; set; }

    [GridColumnOrder("OpenItem")] public decimal? OpenItem { get; set; }

    [GridColumnOrder("SupplementCharge")] public decimal? SupplementCharge { get; set; }

    [GridColumnOrder("SupplementChargeProof")]
    public decimal? SupplementChargeProof { get; set; }

    [GridColumnOrder("MainDepartment")] public string? MainDepartment { get; set; }

    [GridColumnOrder("InternalDepartment")]
    public string? InternalDepartment { get; set; }

    [GridColumnOrder("WorkflowPlan")] public string? WorkflowPlan { get; set; }

    [GridColumnOrder("CaseTypeOriginal")]
    public string? CaseTypeOriginal { get; set; }

    [GridColumnOrder("CaseTypeFinal")] public string? CaseTypeFinal { get; set; }

    [GridColumnOrder("CaseTypeChanged")] public bool? CaseTypeChanged { get; set; }

    [GridColumnOrder("CurrentDeadlineOn")]
    public DateTime? CurrentDeadlineOn { get; set; }

    [GridColumnOrder("CurrentWorkStep")] public string? CurrentWorkStep { get; set; }

    [GridColumnOrder("AllWorkSteps")] public string? AllWorkSteps { get; set; }

    /// <summary>
    /// CreatedOn and ModifiedOn are non-nullable, so an unset value reads as DateTime.MinValue
    /// rather than null.
    /// </summary>
    [GridColumnOrder("CreatedOn")] public DateTime CreatedOn { get; set; }

    [GridColumnOrder("CreatedByUser")] public string? CreatedByUser { get; set; }

    [GridColumnOrder("ModifiedOn")] public DateTime ModifiedOn { get; set; }

    [GridColumnOrder("ModifiedByUser")] public string? ModifiedByUser { get; set; }

    [GridColumnOrder("FinishedOn")] public DateTime? FinishedOn { get; set; }

    [GridColumnOrder("FinishedByUser")] public string? FinishedByUser { get; set; }

    [GridColumnOrder("ComplaintEndReasonName")]
    public string? ComplaintEndReasonName { get; set; }

    [GridColumnOrder("Short")] public string? Short { get; set; }

    [GridColumnOrder("CompleteExaminerName")]
    public string? CompleteExaminerName { get; set; }

    /// <summary>
    /// Non-nullable like IsFinished, defaulting to false.
    /// </summary>
    [GridColumnOrder("CasesChangedByImport")]
    public bool CasesChangedByImport { get; set; }

    [GridColumnOrder("DocumentsOrderedOn")]
    public DateTime? DocumentsOrderedOn { get; set; }

    [GridColumnOrder("DocumentSendPlanedOn")]
    public DateTime? DocumentSendPlanedOn { get; set; }

    [GridColumnOrder("DocumentSentOn")] public DateTime? DocumentSentOn { get; set; }

    [GridColumnOrder("DocumentsReceiptEVRARAOn")]
    public DateTime? DocumentsReceiptEVRARAOn { get; set; }

    [GridColumnOrder("DocUser")] public string? DocUser { get; set; }

    [GridColumnOrder("CostWeightFirst")] public double? CostWeightFirst { get; set; }


    [GridColumnOrder("DRGFirst")] public string? DRGFirst { get; set; }

    /// <summary>
    /// The only property passing four arguments to GridColumnOrder; the meaning of false, -1 and
    /// false is defined by the attribute, not here.
    /// </summary>
    [GridColumnOrder("ResultID", false, -1, false)]
    public int? ResultID { get; set; }

    [GridColumnOrder("EntryReportDate")]
    public DateTime? EntryReportDate { get; set; }

    /// <summary>
    /// Passes false as a second argument, as do AdditionalIcdOps and MdSum, setting it apart from
    /// the one-argument columns.
    /// </summary>
    [GridColumnOrder("ComplaintOriginalSum", false)]
    public decimal? ComplaintOriginalSum { get; set; }

    [GridColumnOrder("MainIcdOps")] public string? MainIcdOps { get; set; }

    [GridColumnOrder("AdditionalIcdOps", false)]
    public string? AdditionalIcdOps { get; set; }

    [GridColumnOrder("StartDateComplaint")]
    public DateTime? StartDateComplaint { get; set; }

    [GridColumnOrder("CheckoutInputDate")] public DateTime? CheckoutInputDate { get; set; }

    [GridColumnOrder("RaDate")] public DateTime? RaDate { get; set; }

    [GridColumnOrder("DiscussionMeetingDate")]
    public DateTime? DiscussionMeetingDate { get; set; }

    [GridColumnOrder("JudgmentDate")] public DateTime? JudgmentDate { get; set; }

    [GridColumnOrder("DiscussionMeetingResultName")]
    public string? DiscussionMeetingResultName { get; set; }

    [GridColumnOrder("LawFirmNameList")] public string? LawFirmNameList { get; set; }

    [GridColumnOrder("SGDate")] public DateTime? SGDate { get; set; }

    [GridColumnOrder("ComplaintShortReason")]
    public string? ComplaintShortReason { get; set; }

    [GridColumnOrder("LawsuitShortReason")]
    public string? LawsuitShortReason { get; set; }

    [GridColumnOrder("FileNumberRA")] public string? FileNumberRA { get; set; }

    [GridColumnOrder("FileNumberSG")] public string? FileNumberSG { get; set; }

    [GridColumnOrder("LSGDate")] public DateTime? LSGDate { get; set; }

    [GridColumnOrder("FileNumberLSG")] public string? FileNumberLSG { get; set; }

    [GridColumnOrder("BSGDate")] public DateTime? BSGDate { get; set; }

    [GridColumnOrder("FileNumberBSG")] public string? FileNumberBSG { get; set; }

    [GridColumnOrder("EvraraInfo")] public string? EvraraInfo { get; set; }


    /// <summary>
    /// ComparisonSum, ComparisonLOS and ComparisonDRG mirror the sum, length-of-stay and DRG fields
    /// above with the same decimal, int? and string types.
    /// </summary>
    [GridColumnOrder("ComparisonSum")]
    public decimal? ComparisonSum { get; set; }

    [GridColumnOrder("MdSum", false)] 
    public decimal? MdSum { get; set; }

    [GridColumnOrder("ComparisonLOS")]
    public int? ComparisonLOS { get; set; }

    [GridColumnOrder("ComparisonDRG")]
    public string? ComparisonDRG { get; set; }
    
    [GridColumnOrder("DiscussionDisputeDeadline")]
    public DateTime? DiscussionDisputeDeadline { get; set; }

    /// <summary>
    /// Held as int?, unlike the string case numbers above, so null means no value.
    /// </summary>
    [GridColumnOrder("CaseIdImport")]
    public int? CaseIdImport { get; set; }
}
