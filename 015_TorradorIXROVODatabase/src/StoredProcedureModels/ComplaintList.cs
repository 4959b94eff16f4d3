/*
 * Holds one flattened row of complaint data as a bag of settable properties with no behaviour of
 * its own: case and patient identity, money sums, DRG codes, lengths of stay and cost weights in
 * original, first, final, insurer and hospital variants, dates of the dispute stages, and audit
 * fields. The class declares no constructor and every property has a public setter, so whatever
 * fills it sets the properties one by one after construction.
 */
using System;

namespace Torrador.IXROVO.Database.StoredProcedureModels
{
    /// <summary>
    /// Nearly every property is nullable, so an absent value arrives as null. The exceptions are
    /// the two identifiers, the four audit keys and stamps, and the four flags, which always hold a
    /// value.
    /// </summary>
    public class ComplaintList
    {
        /// <summary>
        /// This key is non-nullable, so an instance that is created but never filled reports 0 here
        /// rather than null.
        /// </summary>
        public int ComplaintID { get; set; }
        public string? CaseIDsHospital { get; set; }
        public string? PatientName { get; set; }
        public DateTime? PatientDateOfBirth { get; set; }
        public string? PatientSex { get; set; }
        public string? HealthInsuranceRefNo { get; set; }
        /// <summary>
        /// Money amounts use decimal? so cents are kept exactly and a missing sum stays null
        /// instead of becoming 0. Code that adds them together has to decide how a null counts.
        /// </summary>
        public decimal? OriginalSum { get; set; }
        public decimal? FirstSum { get; set; }
        public decimal? FinalSum { get; set; }
        public decimal? FinalDiffAmount { get; set; }
        public decimal? HealthInsuranceSum { get; set; }
        public decimal? HospitalSum { get; set; }
        public decimal? OpenItem { get; set; }
        public decimal? SupplementCharge { get; set; }
        public decimal? SupplementChargeProof { get; set; }
        public decimal? ComparisonSum { get; set; }
        public DateTime? LastInvoiceDate { get; set; }
        public string? HealthInsuranceIK { get; set; }
        public string? HealthInsuranceName { get; set; }
        public DateTime? StartDateComplaint { get; set; }
        public DateTime? EntryReportDate { get; set; }
        public DateTime? CheckoutInputDate { get; set; }
        public DateTime? RADate { get; set; }
        public DateTime? DiscussionDisputeDeadline { get; set; }
        public DateTime? DiscussionMeetingDate { get; set; }
        public DateTime? JudgmentDate { get; set; }
        public DateTime? SGDate { get; set; }
        public string? DiscussionMeetingResultName { get; set; }
        public string? LawsuitResult { get; set; }
        public string? LawFirmNameList { get; set; }
        public string? EVRARAInfo { get; set; }
        public DateTime? LSGDate { get; set; }
        public DateTime? BSGDate { get; set; }
        public string? FileNumberSG { get; set; }
        public string? FileNumberLSG { get; set; }
        public string? FileNumberBSG { get; set; }
        public string? FileNumberRA { get; set; }
        /// <summary>
        /// The flags are plain bool, so a row with no value for them cannot be told apart from
        /// false.
        /// </summary>
        public bool IsFinished { get; set; }
        public string? ReasonText { get; set; }
        public string? MethodText { get; set; }
        public string? CauseText { get; set; }
        public string? StatusText { get; set; }
        public string? ComplaintEndReasonName { get; set; }
        public bool CasesChangedByImport { get; set; }
        public string? ComplaintShortReason { get; set; }
        public string? LawsuitShortReason { get; set; }
        public DateTime? PatientStayFrom { get; set; }
        public DateTime? PatientStayTo { get; set; }
        public DateTime? ExaminationOn { get; set; }
        public string? Short { get; set; }
        public string? CompleteExaminerName { get; set; }
        public string? DrgOriginal { get; set; }
        public string? DrgFinal { get; set; }
        public string? DrgHealthInsurance { get; set; }
        public string? DrgHospital { get; set; }
        public bool DrgChanged { get; set; }
        public string? DRGFirst { get; set; }
        public string? ComparisonDRG { get; set; }
        /// <summary>
        /// Lengths of stay are whole numbers. Each variant is nullable on its own, so one can be
        /// present while another is null.
        /// </summary>
        public int? LengthOfStayOriginal { get; set; }
        public int? LengthOfStayFirst { get; set; }
        public int? LengthOfStayFinal { get; set; }
        public int? LengthOfStayHealthInsurance { get; set; }
        public int? LengthOfStayHospital { get; set; }
        public int? LengthOfStayChange { get; set; }
        public int? ComparisonLOS { get; set; }
        public decimal? CostWeightOriginal { get; set; }
        public decimal? CostweightFinal { get; set; }
        public decimal? CostweightHealthInsurance { get; set; }
        public decimal? CostweightHospital { get; set; }
        public decimal? CostweightChange { get; set; }
        public decimal? CostWeightFirst { get; set; }
        public string? MainDepartment { get; set; }
        public string? InternalDepartment { get; set; }
        public string? WorkflowPlan { get; set; }
        public string? CaseTypeOriginal { get; set; }
        public string? CaseTypeFinal { get; set; }
        public bool CaseTypeChanged { get; set; }
        public string? CurrentWorkStep { get; set; }
        /// <summary>
        /// CreatedOn and ModifiedOn are non-nullable DateTime. If never set they hold
        /// default(DateTime), the minimum value, not null.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public string? CreatedByUser { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string? ModifiedByUser { get; set; }
        /// <summary>
        /// The finish pair is nullable, unlike the creation and modification pair, so these fields
        /// can be empty while the creation fields always hold a value.
        /// </summary>
        public DateTime? FinishedOn { get; set; }
        public string? FinishedByUser { get; set; }
        public DateTime? DocumentsOrderedOn { get; set; }
        public DateTime? DocumentSendPlanedOn { get; set; }
        public DateTime? DocumentSentOn { get; set; }
        public DateTime? DocumentsReceiptEVRARAOn { get; set; }
        public string? DocUser { get; set; }
        /// <summary>
        /// CreatedBy and ModifiedBy are int keys that sit beside the CreatedByUser and
        /// ModifiedByUser text fields. Nothing here ties each key to its text, so each must be set
        /// on its own.
        /// </summary>
        public int CreatedBy { get; set; }
        public DateTime? CurrentDeadlineOn { get; set; }
        public int? FinishedBy { get; set; }
        public int? HealthInsuranceID { get; set; }
        public int ModifiedBy { get; set; }
        /// <summary>
        /// Like ComplaintID this is non-nullable, so it reads 0 when unset.
        /// </summary>
        public int CaseIdImport { get; set; }
        public DateTime? AppointmentDateMedicalService { get; set; }
        public DateTime? DiscussionSecondDeadline { get; set; }
        public DateTime? DiscussionDocumentDeadline { get; set; }
        public decimal? Surcharge { get; set; }
    }
}
