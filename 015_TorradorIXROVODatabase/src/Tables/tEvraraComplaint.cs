/*
 * Complaint entity mapped by EF Core data annotations. ComplaintID is the key. Each nullable id
 * that has a ForeignKey attribute is paired with a navigation to a lookup or user row. Amounts use
 * the MONEY column type, and the child lists start empty. Most figures come in five stages:
 * Original, First, Final, HealthInsurance and Hospital. Two unmapped properties pick variants out
 * of SimulationVariants by SimulationTypeID, and GetCleanCaseIDsHospital splits the stored id
 * list.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// A complaint (audit dispute) over one or more hospital cases. Its figures summarise the
/// simulation variants of its cases; see ComplaintHelper.InitValuesFromCases.
/// </summary>
public class tEvraraComplaint
{
    /// <summary>
    /// Primary key; change-log, reason and document rows refer back to it through their own
    /// ComplaintID columns.
    /// </summary>
    [Key]
    public int ComplaintID { get; set; }

    /// <summary>
    /// Hospital case ids of the complaint, separated by ',' or ';'.
    /// </summary>
    public string CaseIDsHospital { get; set; }

    /// <summary>
    /// Stored beside CaseIDsHospital; GetCleanCaseIDsHospital reads only CaseIDsHospital, never
    /// this column.
    /// </summary>
    public string KhFallNr { get; set; }

    /// <summary>
    /// TypeID and ResultID have no ForeignKey attribute or navigation here, so this class declares
    /// no relationship for either.
    /// </summary>
    public int? TypeID { get; set; }

    public int? ResultID { get; set; }

    public string PatientFirstName { get; set; }

    public string PatientLastName { get; set; }

    public DateTime? PatientDateOfBirth { get; set; }

    public string PatientSex { get; set; }

    public DateTime? PatientStayFrom { get; set; }

    public DateTime? PatientStayTo { get; set; }

    /// <summary>
    /// Paired with the HealthInsurance navigation; null means no insurer is linked.
    /// HealthInsuranceAddressID below has no navigation of its own.
    /// </summary>
    [ForeignKey(nameof(HealthInsurance))]
    public int? HealthInsuranceID { get; set; }

    public int? HealthInsuranceAddressID { get; set; }

    public string HealthInsuranceRefNo { get; set; }

    public string MainDepartment { get; set; }

    [ForeignKey(nameof(InternalDepartment))]
    public int? InternalDepartmentID { get; set; }

    /// <summary>
    /// DRG, main diagnosis, length of stay, cost weight and sum each come per stage. The names
    /// differ in casing (DRGFirst, PDXFirst, CostweightFinal), so code must use them exactly as
    /// spelled.
    /// </summary>
    public string DrgOriginal { get; set; }

    public string DRGFirst { get; set; }

    public string DrgFinal { get; set; }

    public string DrgHealthInsurance { get; set; }

    public string DrgHospital { get; set; }

    public string PDxOriginal { get; set; }

    public string PDXFirst { get; set; }

    public string PDxFinal { get; set; }

    public string Main_ICDOPS { get; set; }

    public string Additional_ICDOPS { get; set; }

    public int? LengthOfStayOriginal { get; set; }

    public int? LengthOfStayFirst { get; set; }

    public int? LengthOfStayFinal { get; set; }

    public int? LengthOfStayHealthInsurance { get; set; }

    public int? LengthOfStayHospital { get; set; }

    public bool? IsCalculatedLos { get; set; }

    /// <summary>
    /// Cost weights are double rather than decimal and carry no MONEY column type; only the amounts
    /// further down do.
    /// </summary>
    public double? CostWeightOriginal { get; set; }

    public double? CostWeightFirst { get; set; }

    public double? CostweightFinal { get; set; }

    public double? CostweightHealthInsurance { get; set; }

    public double? CostweightHospital { get; set; }

    /// <summary>
    /// Both this and CaseTypeIdFinal point at tEvraraCaseType. Each ForeignKey attribute names its
    /// own navigation, which keeps the two relationships apart.
    /// </summary>
    [ForeignKey(nameof(CaseTypeOriginal))]
    public int? CaseTypeIdOriginal { get; set; }

    [ForeignKey(nameof(CaseTypeFinal))]
    public int? CaseTypeIdFinal { get; set; }

    /// <summary>
    /// MONEY is the SQL Server money type with four decimal places. Every amount from here to
    /// SupplementChargeProof uses it, and all of them are nullable.
    /// </summary>
    [Column(TypeName = "MONEY")]
    public decimal? OriginalSum { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? FirstSum { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? FinalSum { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? DiffAmountFirst { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? FinalDiffAmount { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? HealthInsuranceSum { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? HealthInsuranceDiffAmount { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? HospitalSum { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? HospitalDiffAmount { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? OpenItem { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? SupplementCharge { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? SupplementChargeProof { get; set; }

    public DateTime? LastInvoiceDate { get; set; }

    /// <summary>
    /// Unlike the dates around it, this one is not nullable, so a complaint that never sets it
    /// holds default(DateTime).
    /// </summary>
    public DateTime LastInvoiceInDateHealthInsurance { get; set; }

    public DateTime? StartDateComplaint { get; set; }

    public DateTime? EntryReportDate { get; set; }

    public DateTime? ExaminationOn { get; set; }

    public DateTime? AppointmentDateMedicalService { get; set; }

    /// <summary>
    /// The three AutoSync flags are plain bools, so they are false on a new complaint until set.
    /// </summary>
    public bool AppointmentDateMedicalServiceAutoSync { get; set; }

    public bool CheckIndicatorAutoSync { get; set; }

    public bool IsConfirmationOfMdDocumentsReceivedOnAutoSync { get; set; }

    public DateTime? DocumentsOrderedOn { get; set; }

    public DateTime? DocumentSendPlanedOn { get; set; }

    public DateTime? DocumentSentOn { get; set; }

    public DateTime? DocumentsReceiptEVRARAOn { get; set; }

    /// <summary>
    /// One of four tEvraraUser links, beside CreatedBy, ModifiedBy and FinishedBy. Each names its
    /// own navigation, so EF Core keeps them distinct.
    /// </summary>
    [ForeignKey(nameof(DocumentUser))]
    public int? DocumentUserID { get; set; }

    public bool? DunningLockActive { get; set; }

    [ForeignKey(nameof(MainReason))]
    public int? MainReasonID { get; set; }

    [ForeignKey(nameof(Method))]
    public int? MethodID { get; set; }

    [ForeignKey(nameof(Cause))]
    public int? CauseID { get; set; }

    [ForeignKey(nameof(Status))]
    public int? StatusID { get; set; }

    [ForeignKey(nameof(EndReason))]
    public int? EndReasonID { get; set; }

    [ForeignKey(nameof(Examiner))]
    public int? ExaminerID { get; set; }

    [ForeignKey(nameof(WorkflowPlan))]
    public int? WorkflowPlanID { get; set; }

    [ForeignKey(nameof(Lawsuit))]
    public int? LawsuitID { get; set; }

    /// <summary>
    /// CreatedOn, CreatedBy, ModifiedOn and ModifiedBy are non-nullable, which makes the created-by
    /// and modified-by user links required. FinishedOn and FinishedBy stay null until they are set.
    /// </summary>
    public DateTime CreatedOn { get; set; }

    [ForeignKey(nameof(CreatedByUser))]
    public int CreatedBy { get; set; }

    public DateTime ModifiedOn { get; set; }

    [ForeignKey(nameof(ModifiedByUser))]
    public int ModifiedBy { get; set; }

    public DateTime? FinishedOn { get; set; }

    [ForeignKey(nameof(FinishedByUser))]
    public int? FinishedBy { get; set; }

    //// NavigationProperties

    public virtual tEvraraHealthInsurance HealthInsurance { get; set; }

    public virtual tEvraraInternalDepartment InternalDepartment { get; set; }

    public virtual tEvraraCaseType CaseTypeOriginal { get; set; }

    public virtual tEvraraCaseType CaseTypeFinal { get; set; }

    public virtual tEvraraReason MainReason { get; set; }

    public virtual tEvraraComplaintMethod Method { get; set; }

    public virtual tEvraraComplaintCause Cause { get; set; }

    public virtual tEvraraComplaintStatus Status { get; set; }

    public virtual tEvraraComplaintEndReason EndReason { get; set; }

    public virtual tEvraraExaminer Examiner { get; set; }

    public virtual tEvraraWorkflowPlan WorkflowPlan { get; set; }

    public virtual tEvraraComplaintLawsuit Lawsuit { get; set; }

    public virtual tEvraraUser CreatedByUser { get; set; }

    public virtual tEvraraUser ModifiedByUser { get; set; }

    public virtual tEvraraUser FinishedByUser { get; set; }

    public virtual tEvraraUser DocumentUser { get; set; }

    /// <summary>
    /// Child lists start as empty lists, so a new complaint can take Add calls without a null
    /// check. SimulationVariants holds the rows that the two unmapped variant properties search.
    /// </summary>
    public virtual List<tEvraraCase> Cases { get; set; } = new List<tEvraraCase>();

    public virtual List<tEvraraSimulationVariant> SimulationVariants { get; set; } = new List<tEvraraSimulationVariant>();

    public virtual List<tEvraraComplaintReason> SideReasons { get; set; } = new List<tEvraraComplaintReason>();

    public virtual List<tEvraraShortReason> ShortReasons { get; set; } = new List<tEvraraShortReason>();

    public virtual List<tEvraraWorkStep> WorkSteps { get; set; } = new List<tEvraraWorkStep>();

    public virtual List<tEvraraComplaintChangeLog> ChangeLogs { get; set; } = new List<tEvraraComplaintChangeLog>();

    public virtual List<tEvraraComplaintContactPerson> ContactPersons { get; set; } = new List<tEvraraComplaintContactPerson>();

    /// <summary>
    /// The variant archived from the import (SimTypeIdEnum.OriginalArchive).
    /// </summary>
    [NotMapped]
    public tEvraraSimulationVariant SimulationVariantArchiveOriginal => SimulationVariants?.FirstOrDefault(v => v.SimulationTypeID == 0);

    /// <summary>
    /// The original variant (SimTypeIdEnum.Original).
    /// </summary>
    [NotMapped]
    public tEvraraSimulationVariant SimulationVariantOriginal => SimulationVariants?.FirstOrDefault(v => v.SimulationTypeID == 1);

    /// <summary>
    /// The hospital case ids of CaseIDsHospital, trimmed and without the trailing "P" or "G" of a
    /// partial or total invoice case.
    /// </summary>
    public IEnumerable<string> GetCleanCaseIDsHospital()
    {
        // Iterator: CaseIDsHospital is read when the result is enumerated, not when the method is
        // called, and a null value yields no ids. Example: "123P, 456;;789G" is split on ',' and
        // ';', the empty entry between ";;" is dropped and each entry is trimmed, giving "123P",
        // "456" and "789G".
        foreach (var id in (CaseIDsHospital ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            // Only an upper-case final P or G is cut, and the rest is trimmed again. "12 P"
            // becomes "12 " and then "12", "789G" becomes "789", and "456" passes unchanged.
            yield return id.EndsWith("P") || id.EndsWith("G") ? id.Remove(id.Length - 1).Trim() : id;
        }
    }
}
