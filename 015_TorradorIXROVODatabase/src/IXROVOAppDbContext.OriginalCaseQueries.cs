/*
 * Loads the data needed to rebuild two kinds of original case view for a single case ID.
 * GetOriginal301 chains lookups: first the case and its MDDs, then review results, outliers and
 * procedures filtered by those MDDs, and it flattens or joins some of them into strings. GetP21
 * builds several raw SQL queries through FromSqlInterpolated, which passes the case ID as a SQL
 * parameter rather than as text. It then awaits a list of timed lookups one by one, picks a main
 * MDC from the case's review results, and assembles the result. LogAsTask is the timing wrapper
 * those lookups share, and it writes to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Torrador.IXROVO.Common.Models;
using Torrador.IXROVO.Database.CustomQueryResults;
using Torrador.IXROVO.DRG;
using Microsoft.EntityFrameworkCore;
namespace Torrador.IXROVO.Database
{
    public partial class IXROVOAppDbContext : DbContext
    {
            /// <summary>
            /// Builds the 301 view of a case step by step, where later lookups take their inputs
            /// from values already stored on the result. Because the MDDs feed the review queries,
            /// the order of the steps below matters.
            /// </summary>
            public async Task<Original301CaseResult> GetOriginal301(int caseId)
            {
                // Initializer members are evaluated in order, so the case is loaded before the
                // MDDs, and both are in place before the MDD-filtered queries that follow.
                Original301CaseResult results = new()
                {
                    Case = await Cases.ByIdAsync(caseId),
                    Mdds = await Mdds.GetByCaseIdAsync(caseId)
                };
                // Uses the MDDs loaded above, so moving this above the initializer would pass a
                // null or empty MDD set.
                results.ReviewResults = await ReviewResults.GetByCaseAndMdds(caseId, results.Mdds);
                // Outliers and procedures are materialized with ToList so the result holds lists
                // rather than deferred sequences.
                results.ReviewResultOutliers = (await ReviewResultOutliers.GetByCaseAndMdds(caseId, results.Mdds)).ToList();
                results.ReviewResultProcedures = (await ReviewResultProcedures.GetByCaseAndMdds(caseId, results.Mdds)).ToList();
                results.MedicalReviewDetermination = await MedicalReviewDeterminations.GetByCaseIdAsync(caseId);
                // The pattern match only succeeds when a determination exists and its
                // DenialReasonId has a value. If the determination is missing or has no denial
                // reason, no query runs and DenialReason stays null.
                results.DenialReason = results.MedicalReviewDetermination?.DenialReasonId is int denialReasonId 
                                            ? await DenialReasons.ByIdAsync(denialReasonId) 
                                            : null;
                results.ProviderStatementDiagnoses = await ProviderStatementDiagnosis.ByCaseIdAsync(caseId);
                // Joins the ICD codes with semicolons, for example codes A01 and B02 become
                // "A01;B02". A null collection gives an empty string instead.
                results.OriginalProviderDiagnosis = results.ProviderStatementDiagnoses is null ? ""
                    : string.Join(";", results.ProviderStatementDiagnoses!.Select(x => x.IcdCode));
                // Unlike the surrounding lookups, this one takes no case ID, so the same
                // reason-code set is attached to every case.
                results.AllReasonCodes = await ReasonCodes.ByOutlierOrLobMismatch();
                // Flattens the Details of every review result into one list. For example, two
                // results with 2 and 3 details give 5 entries, in the order of the results.
                results.ReviewResultDetails = results.ReviewResults.SelectMany(x => x.Details).ToList();
                results.ProviderStatementProcedures = await ProviderStatementProcedures.ByCaseIdAsync(caseId);
                // Built the same way as OriginalProviderDiagnosis, from procedure codes: null
                // gives an empty string, and otherwise the codes are joined with semicolons.
                results.OriginalProviderProcedures = results.ProviderStatementProcedures is null ? ""
                    : string.Join(";", results.ProviderStatementProcedures!.Select(x => x.ProcedureCode));
                return results;
            }
            /// <summary>
            /// Returns null when the case view has no row for the ID. It throws when no review
            /// results exist, or when the MDD rows do not hold exactly one match for the chosen
            /// main MDC.
            /// </summary>
            public async Task<OriginalP21CaseResult?> GetP21(int caseId)
            {
                // UBType is cast through int to varchar only when the bill type column is filled,
                // and UBCategoryofService only when it is itself non-null; otherwise both come
                // back as NULL.
                var cases = Cases.FromSqlInterpolated($"""
                    SELECT 
                        Case_ID,
                        Received_Date,
                        Incident_To_Admission,
                        MSP,
                        CASE
                            WHEN [Bill Type] is NOT NULL
                            THEN cast(cast(UBType as int) AS varchar)
                            ELSE NULL
                        END AS UBType,
                        CASE
                            WHEN UBCategoryofService is NOT NULL
                            THEN CAST(UBCategoryofService AS varchar)
                            ELSE NULL
                        END AS UBCategoryofService
                    FROM [vDMS_CaseData_Eval]
                    WHERE Case_ID = {caseId}
                """);
                // The case query runs here; the queries defined after the null check stay
                // unexecuted until they are awaited near the end.
                Case? oCase = await cases.FirstOrDefaultAsync();

                if (oCase is null)
                {
                    return null;
                }
                
                // MDC_Category is NULL for bill types 11 and 13, and mdc_category when the
                // sub-category does not start with "Sub-". Everything else gets an empty string,
                // including a NULL sub-category, because NOT LIKE on NULL is not true. Rows
                // without a bill type are excluded.
                var caseMdds = MddBillTypes.FromSqlInterpolated($$"""
                    SELECT Case_ID,MDC,
                           MDC_Description,
                           Bill_Type,
                        CASE
                            WHEN Bill_Type = 11
                            THEN NULL
                            WHEN Bill_Type = 13
                            THEN NULL
                            WHEN Facility_Category_SUB not like 'Sub-%'
                            THEN mdc_category 
                            ELSE ''
                        END as MDC_Category,
                        Facility_Category,
                        Facility_Category_SUB
                    FROM [MDDs]
                    WHERE Case_ID = {{caseId}}
                        AND [Bill_Type] IS NOT NULL;
                """);


                // Keeps only rows where at least one of the six rule or cleanup columns is both
                // non-null and non-empty. The GROUP BY over every selected column collapses
                // identical rows into one.
                var applications = AppliedCleanupLogicListResults.FromSqlInterpolated($"""
                    Select      Hospital_Code,
                                MedRec_Number,
                                PatientID_AcctNumber, 
                                Case_ID,
                                AppliedCleanupCodes,
                                AppliedCleanupDescriptions,
                                MDCRuleList,
                                MDCRuleDescriptionList,
                                UBTypeBillTypeRuleList,
                                UBTypeBillTypeRuleDescriptionList
                    FROM        [dbo].[vDMS_AppliedCleanupLogic]
                    WHERE Case_ID = {caseId} and 
                            ((AppliedCleanupCodes is not Null and AppliedCleanupCodes <> '') or
                            (AppliedCleanupDescriptions is not Null and AppliedCleanupDescriptions <> '') or
                            (MDCRuleList is not Null and MDCRuleList <> '') or
                            (MDCRuleDescriptionList is not Null and MDCRuleDescriptionList <> '') or
                            (UBTypeBillTypeRuleList is not Null and UBTypeBillTypeRuleList <> '') or
                            (UBTypeBillTypeRuleDescriptionList is not Null and UBTypeBillTypeRuleDescriptionList <> ''))
                    GROUP BY    Hospital_Code,
                                MedRec_Number, 
                                PatientID_AcctNumber, 
                                Case_ID,
                                AppliedCleanupCodes,
                                AppliedCleanupDescriptions,
                                MDCRuleList,
                                MDCRuleDescriptionList,
                                UBTypeBillTypeRuleList,
                                UBTypeBillTypeRuleDescriptionList;
                """);

                // Charge lines are matched to the case view on case ID, hospital code and account
                // number together, so a line that differs from the case in any of the three is
                // dropped.
                var charges = HospitalCharges.FromSqlInterpolated($"""
                    SELECT  
                        line.[Case_ID]             
                        ,line.[Hospital_Code]        
                        ,line.[Rev_Code]                 
                        ,line.[HCPCS_Code]                
                        ,line.[Service_Code]               
                        ,line.[Revenue_amt]                    
                        ,line.[Serv_Units]                 
                        ,line.[Line_Item_No]               
                        ,line.[Date_Incurred]                  
                    FROM [IXROVOSystem].[dbo].[DMS_MSDS_Hospital_Charges] line
                    INNER JOIN
                    [vDMS_CaseData_Eval] cases
                    on line.Case_ID = cases.Case_ID
                    and line.Hospital_code = cases.Hospital_code
                    and line.PatientId_acctNumber = cases.PatientID_AcctNumber
                    where line.Case_ID = {caseId}
                """);

                // Each lookup is wrapped so its duration is written to the console. The lookups
                // run one at a time, so any failing lookup aborts the whole load before
                // the result is built.
                var tasks = new Func<Task>[]
                {
                    () => LogAsTask(Cases.IdAccountHospitalByIdAsync(caseId), nameof(Cases.IdAccountHospitalByIdAsync)),
                    () => LogAsTask(Cases.AccountMedicationsByIdAsync(caseId), nameof(Cases.AccountMedicationsByIdAsync)),
                    () => LogAsTask(Cases.AccountProceduresByIdAsync(caseId), nameof(Cases.AccountProceduresByIdAsync)),
                    () => LogAsTask(Cases.AccountDiagnosesByIdAsync(caseId), nameof(Cases.AccountDiagnosesByIdAsync)),
                    () => LogAsTask(DenialReasons.ByIdAsync(3), nameof(DenialReasons.ByIdAsync)),
                    () => LogAsTask(CdmMedications.GetAllAsync(), nameof(CdmMedications.GetAllAsync)),

                    () => LogAsTask(HospitalCharges.ByCaseIdAsync(caseId), nameof(HospitalCharges.ByCaseIdAsync)),
                    () => LogAsTask(DrgPairingSequences.GetAllAsync(), nameof(DrgPairingSequences.GetAllAsync)),
                    () => LogAsTask(DrgUsages.ByCaseId(new int[] { caseId }), nameof(DrgUsages.ByCaseId)),
                    () => LogAsTask(DrgUsageMdcs.ByCaseId(new int[] { caseId }), nameof(DrgUsageMdcs.ByCaseId)),
                    () => LogAsTask(ReviewResultOutliers.OutliersByCaseId(caseId), nameof(ReviewResultOutliers.OutliersByCaseId))
                };

                // Each delegate starts its lookup only when invoked, so awaiting inside the loop
                // keeps the calls from overlapping on this context.
                foreach (var task in tasks)
                {
                    await task();
                }

                // The full column list is the source, but only MDC is projected and fetched,
                // giving one entry per review result row.
                List<string?> mddList = (await ReviewResults.FromSqlInterpolated($"""
                    SELECT                               
                        InpatientLevelOfCareId,
                        IPDenial,
                        Facility_LevelOfCareId,
                        MDC,
                        IR.MS_DRG,
                        PayJudysID,
                        IR.Processed_Date,
                        IR.Issueid,
                        MDC_Partition,
                        Code_Format,
                        IR.Case_Id, 
                        IR.Hospital_Code,
                        Bill_Type,
                        Bill_Type_Category,
                        UBType,
                        UBCategoryofService,
                        Bypassed_Edits,
                        Final_DRG,
                        Final_Reason_Code,
                        Review_Another_Level_of_Care,
                        CAST(Facility_Outlier as int) AS Facility_Outlier,
                        CAST(Is_Mcare as int) AS Is_Mcare,
                        Original_Patient_Status,
                        CAST(No_Distinct_Per_Day_Charges_IP as int) AS No_Distinct_Per_Day_Charges_IP,
                        IR.Date_Time_Created,
                        [Sequence],
                        Episode_MddFinal_Chosen,
                        DRG_Weight,
                        Final_Decision,
                        CAST(Is_Finalized as int) AS Is_Finalized,
                        IR.Users_Id,
                        Denial_Reason_Id,
                        Denial_Reasons,
                        EC.Egregious_Review_Id,
                        ER.Egregious_view_Criteria_Id,
                        EC.Egregious_Type,
                        ER.VerificationCodes,
                        Is_AttestationNeeded,
                        ER.Egregious_View_Criteria_Name,
                        EC.Cumulative_Rank,
                        EC.Outlier_System_Calc_Option,
                        NoMaximumAmount,
                        CM.Maximum_Amount,
                        SurgicalProcedure,
                        CM.Surgical_Procedures,
                        ER.Clinical_Validation_View_ShortName,
                        ER.MCE_Clinical_Validation,
                        ER.Egregious_View_ClinicalValidationCriteriaName,
                        ER.Clinical_View_CriteriaCode,
                        PO.PSI90_Outlier AS PSI90,
                        CASE WHEN PO.PSI90_Outlier= 1 THEN 'PSI-90' ELSE '' END AS PSI90_Outlier, 
                        PO.Rare_Diagnosis_Outlier
                        , PO.Cost_Outlier
                        , PO.Contiguous_Stay
                        , PO.Multiple_Procedure
                        , PO.Non_Comparable_Stay
                        , PO.Serial_Transfers
                        , PO.History_Of_Prolong_Stay_Outlier_I
                        , PO.History_Of_Prolong_Stay_Outlier_II
                        , PO.Highly_Compensated_Provider_Outlier
                        , PO.NonPay_Provider_Outlier
                        , PO.NonPay_Procedure_Outlier
                        , PO.Facility_Outlier
                        , PO.Facility_Per_Day_Outlier
                        , PO.Rare_Diagnosis
                        , IR.Complete_MM_Override,
                        ER.Egregious_View_Criteria_Procedures,
                        ER.Egregious_View_Criteria_Medications,
                        IR.LocalDRGPayment
                FROM 
                    [Review_Result] IR 
                LEFT JOIN [dbo].[Egregious_Clinical_View] EC                   ON IR.Egregious_Clinical_View_Option = EC.Egregious_Review_Id 
                LEFT JOIN [dbo].[Outlier] PO                                   ON PO.Case_ID = IR.Case_ID  
                LEFT JOIN [dbo].[Egregious_View_Criteria] ER                   ON ER.Egregious_View_Criteria_Id = IR.Egregious_Clinical_View_Subset
                LEFT JOIN Cost_Outlier CM                                      ON CM.Case_ID = IR.Case_ID and CM.Issueid = IR.Issueid
                WHERE IR.Case_Id = {caseId}
                """).Select(x=>x.MDC).ToListAsync()); // IMPORTANT! Must Stay In Sync With the GetByCaseIdAndMdds

                // The count selects how the main MDC is found. None throws, and a single row
                // yields 0. Two rows are passed to Compare.Mdc. With three or more, only the first
                // three are used, combining the second and third before comparing with the first.
                int mainMDC = mddList.Count switch {
                    0 => throw new ArgumentException("No ReviewResult records were found for the specified Case ID."),
                    1 => 0,
                    2 => Compare.Mdc(mddList[0], mddList[1]),
                    _ => Compare.Mdc(mddList[0], Compare.Mdc(mddList[1], mddList[2])) 
                };

                // The deferred MDD, application and charge queries defined above are executed
                // while this object is initialized, in member order.
                return new OriginalP21CaseResult
                {
                    Case = oCase,
                    CaseMDDs = (await caseMdds.ToListAsync()).Single(m => m.MDC == mainMDC),
                    Applications = (await applications.ToListAsync()),
                    Charges = (await charges.ToListAsync()).Distinct().ToList(),
                    Procedures = CaseProcedures,
                    Diagnoses = CaseDiagnoses,
                    DenialReason = await DenialReasons.ByIdAsync(3),
                    Medication = CaseMedications,
                    CdmCodes = await CdmMedications.ByIds(string.Join(',', CaseMedications.Select(x => x.HospitalCode)
                                                                                            .Distinct().ToList())),
                    HospitalCharges = await HospitalCharges.ByCaseIdAsync(caseId),
                    PairingSequences = await DrgPairingSequences.GetAllAsync(),
                    CaseDRGs = await DrgUsages.ByCaseId( new [] { caseId }),
                    MainMdc = await DrgUsageMdcs.ByCaseId( new [] { caseId }),
                    Outliers = await ReviewResultOutliers.OutliersByCaseId(caseId)
                };
            }
        /// <summary>
        /// Awaits a task that is already running and logs its timing. It returns the task's result
        /// unchanged, or rethrows its exception after logging.
        /// </summary>
        private static async Task<T> LogAsTask<T>(Task<T> task, string taskName)
        {
            // The wall-clock start is only for the log line; the stopwatch measures the duration,
            // so clock changes do not skew it. Work the task did before being passed in is not
            // counted.
            var startedAt = DateTime.Now;
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            try {
                // Awaiting here means a faulted task throws into the catch below rather than being
                // returned.
                var result = await task;
                stopwatch.Stop();
                Console.WriteLine($"{taskName} started at {startedAt:HH:mm:ss.fff} finished in {stopwatch.ElapsedMilliseconds} ms");
                return result;
            }
            catch {
                stopwatch.Stop();
                // On failure the elapsed time is written as a TimeSpan, not in milliseconds as on
                // success.
                Console.WriteLine($"{taskName} errored at {DateTime.Now:HH:mm:ss.fff} after {stopwatch.Elapsed}");
                // A bare throw rethrows the same exception with its stack trace, so callers see
                // the original failure after it is logged.
                throw;
            }
        }
    }
}
