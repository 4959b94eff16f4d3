/*
 * Keeps one in-memory array of analysis rows per tenant, loaded from that tenant's vEvraraAnalyse
 * view and cached for eight hours from the moment it is added. The constructor reads the
 * connection configuration. It then starts a background task that calls GetAnalysis for each
 * configured connection name, so the cache fills before it is needed. GetAnalysis is the single
 * entry point: it takes a process-wide semaphore, can evict the tenant's entry, and on a cache
 * miss calls LoadAnalysis. LoadAnalysis opens a service scope, gets a context pointed at the
 * tenant's connection string through InitializeDatabaseConnection, and projects the view into
 * AnalysisEntry objects. A failed load is logged and returns null, which is not cached, so the
 * next call tries the database again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CacheManager.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Interfaces;

namespace Torrador.IXROVO.Database.Repositories;

/// <summary>
/// One row of the vEvraraAnalyse view for one tenant. TenantName is not read from the view;
/// LoadAnalysis fills it with the tenant key, so rows from several tenants can be merged and still
/// told apart.
/// </summary>
public class AnalysisEntry
{
    public string TenantName { get; set; }
    public int CaseCount { get; set; }
    public int CorrectComplaintCount { get; set; }
    public string CaseIDHospital { get; set; }
    public string SourceImport { get; set; }
    public string IkHospital { get; set; }
    public DateTime? AdmDate { get; set; }
    public DateTime? SepDate { get; set; }
    public string IkHealthInsurance { get; set; }
    public string HealthInsuranceName { get; set; }
    public int IsCanceled { get; set; }
    public int IsInComplaint { get; set; }
    /// <summary>
    /// Filled from the view's ComplaintId column; only the casing of the name differs.
    /// </summary>
    public int ComplaintID { get; set; }
    public decimal? OriginalSum { get; set; }
    public decimal? FirstSum { get; set; }
    public decimal? FinalSum { get; set; }
    public decimal? FinalDiffAmount { get; set; }
    public decimal? Surcharge { get; set; }
    public decimal? HealthInsuranceSum { get; set; }
    public decimal? HospitalSum { get; set; }
    public bool? IsFinished { get; set; }
    public string ReasonText { get; set; }
    public string MethodText { get; set; }
    public string CauseText { get; set; }
    public string StatusText { get; set; }
    public string DrgFinal { get; set; }
    public string DrgHealthInsurance { get; set; }
    public string DrgHospital { get; set; }
    public bool? DrgChanged { get; set; }
    public int? LengthOfStayOriginal { get; set; }
    public int? LengthOfStayFinal { get; set; }
    public int? LengthOfStayHealthInsurance { get; set; }
    public int? LengthOfStayHospital { get; set; }
    public decimal? OpenItem { get; set; }
    public decimal? SupplementCharge { get; set; }
    public decimal? SupplementChargeProof { get; set; }
    public string MainDepartment { get; set; }
    public string InternalDepartment { get; set; }
    public string CaseTypeOriginal { get; set; }
    public string CaseTypeFinal { get; set; }
    public bool? CaseTypeChanged { get; set; }
    public string CurrentWorkStep { get; set; }
    public string AllWorkSteps { get; set; }
    public DateTime? LastInvoiceDate { get; set; }
    public DateTime? ExaminationOn { get; set; }
    public DateTime? EntryReportDate { get; set; }
    public DateTime? CreatedOn { get; set; }
    public DateTime? FinishedOn { get; set; }
    public string ComplaintEndReasonName { get; set; }
    public decimal? EntgErloes { get; set; }
    public decimal? EntgSonstige { get; set; }
    public decimal? Zusatzentgelt { get; set; }
    public decimal? SumCase { get; set; }
    public double? CostWeightFinal { get; set; }
    public double? CostWeightHealthInsurance { get; set; }
    public double? CostWeightHospital { get; set; }
    public string DRGPEPP { get; set; }
    public double? CostWeightChange { get; set; }
    public int? ComplaintCountHasFinalSimVar { get; set; }
    public double? CostWeightFirst { get; set; }
    public string DRGFirst { get; set; }
    public double? CostWeightCase { get; set; }
    public int? ComplaintCount { get; set; }
    public decimal? SumFeeCase { get; set; }
    public int? LengthOfStayChange { get; set; }
    public string AdditionalReasonText { get; set; }
    public int? LengthOfStayFirst { get; set; }
    public int? ComplaintCaseCountWon { get; set; }
    public int? ComplaintCaseCountLost { get; set; }
    public int? ComplaintCaseCountNoResult { get; set; }
    public int? ComplaintCaseCount { get; set; }
    /// <summary>
    /// Copied unchanged from the view's rn column; no code in this file reads it.
    /// </summary>
    public int rn { get; set; }
    public int IsInComplaintHauptverfahren { get; set; }
    public int CorrectComplaintCountHauptVerfahren { get; set; }
    public string Main_ICDOPS { get; set; }
    public string Additional_ICDOPS { get; set; }
    public DateTime? StartDateComplaint { get; set; }
    public string AdmMode { get; set; }
    public string PatientName { get; set; }
    public DateTime? CheckoutInputDate { get; set; }
    public string EVRARAInfo { get; set; }
    public DateTime? RaDate { get; set; }
    public DateTime? SGDate { get; set; }
    public DateTime? DiscussionMeetingDate { get; set; }
    public DateTime? JudgmentDate { get; set; }
    public string DiscussionMeetingResultName { get; set; }
    public string LawFirmNameList { get; set; }
    public string ComplaintShortReason { get; set; }
    public string LawsuitShortReason { get; set; }
    public string LawSuitResult { get; set; }
    public decimal? ZEFinal { get; set; }
    public decimal? ZEDifference { get; set; }
    public DateTime? DocumentSendPlanedOn { get; set; }
    public decimal? FeeMinusSurcharge { get; set; }
    public int? VentilationOriginal { get; set; }
    public int? VentilationFinal { get; set; }
    public int? VentilationComparison { get; set; }
    public int? VentilationInitial { get; set; }
    public int? VentilationMD { get; set; }
    public int? VentilationOwn { get; set; }
    public int? VentilationMisc { get; set; }
    public int? VentilationFinalDifference { get; set; }
    public int? VentilationComparisonDifference { get; set; }
    public int? VentilationInitialDifference { get; set; }
    public int? VentilationMDDifference { get; set; }
    public int? VentilationOwnDifference { get; set; }
    public int? VentilationMiscDifference { get; set; }
    public DateTime? JudgmentDateBSG { get; set; }
    public DateTime? LSGDate { get; set; }
    public DateTime? BSGDate { get; set; }
    public DateTime? JudgmentDateLSG { get; set; }
    public int? ComparisonLOS { get; set; }
    public string ComparisonDRG { get; set; }
    public double? ComparisonCostWeight { get; set; }
    public DateTime? DiscussionDisputeDate { get; set; }
    public DateTime? DiscussionDisputeDeadline { get; set; }
    public DateTime? EndPostProcess { get; set; }
    public DateTime? DiscussionDocumentDeadline { get; set; }
    public DateTime? DiscussionDocumentSentOn { get; set; }
    public DateTime? DiscussionSecondDeadline { get; set; }
    public DateTime? StarPostProcess { get; set; }
    public DateTime? DiscussionStartProcess { get; set; }
    public DateTime? SecondPerformanceDecisionDate { get; set; }
    public DateTime? DiscussionEndPostProcess { get; set; }
    public DateTime? DiscussionSecondPerformanceDecisionDate { get; set; }
    public decimal? ComparisonSum { get; set; }
    public decimal? OriginalComparisonSumDifference { get; set; }
    public decimal? OriginalHospitalSumDifference { get; set; }
    public decimal? OriginalInitialSumDifference { get; set; }
    public decimal? OriginalFinalSumDifference { get; set; }
    public decimal? OriginalMDSumDifference { get; set; }
    public decimal? NursingRevenueFinal { get; set; }
    public decimal? NursingRevenueOriginal { get; set; }
    public decimal? NursingRevenueComparison { get; set; }
    public decimal? NursingRevenueInitial { get; set; }
    public decimal? NursingRevenueMD { get; set; }
    public decimal? NursingRevenueOwn { get; set; }
    public decimal? NursingRevenueMisc { get; set; }
    public decimal? NursingRevenueFinalDifference { get; set; }
    public decimal? NursingRevenueComparisonDifference { get; set; }
    public decimal? NursingRevenueInitialDifference { get; set; }
    public decimal? NursingRevenueMDDifference { get; set; }
    public decimal? NursingRevenueOwnDifference { get; set; }
    public decimal? NursingRevenueMiscDifference { get; set; }
    public decimal? OtherFeeFinal { get; set; }
    public decimal? OtherFeeOriginal { get; set; }
    public decimal? OtherFeeComparison { get; set; }
    public decimal? OtherFeeInitial { get; set; }
    public decimal? OtherFeeMD { get; set; }
    public decimal? OtherFeeOwn { get; set; }
    public decimal? OtherFeeMisc { get; set; }
    public decimal? OtherFeeFinalDifference { get; set; }
    public decimal? OtherFeeComparisonDifference { get; set; }
    public decimal? OtherFeeInitialDifference { get; set; }
    public decimal? OtherFeeMDDifference { get; set; }
    public decimal? OtherFeeOwnDifference { get; set; }
    public decimal? OtherFeeMiscDifference { get; set; }
    public string IKEntlStandort { get; set; }
    public string CompleteExaminerName { get; set; }
    public double? CostWeightOriginal { get; set; }
}

/// <summary>
/// The connection name is the tenant key throughout. The same string is the cache key, the argument
/// to ConfigManager.GetConnection and the value written to each row's TenantName.
/// </summary>
public class RepositoryAnalysis : IRepositoryAnalysis
{
    /// <summary>
    /// Static, so one permit is shared by every instance in the process, and only one GetAnalysis
    /// call at a time checks the cache or loads from the database, whatever the tenant. Because of
    /// this the background preload loads tenants one after another despite Parallel.ForEach, and a
    /// caller stuck behind a slow load gives up after ten seconds.
    /// </summary>
    private static readonly SemaphoreSlim _semaphoreSlim = new(1, 1);
    private readonly ConfigManager _configManager;
    private readonly IServiceScopeFactory _scopeFactory;
    /// <summary>
    /// A single cache holds all tenants, keyed by tenant name. With absolute expiration, an entry
    /// added at hour 0 is dropped at hour 8 however often it was read in between; the next call
    /// after that reloads it from the database while holding the semaphore.
    /// </summary>
    private readonly ICacheManager<AnalysisEntry[]> _tenantCacheManagers;
    private readonly ILogger<RepositoryAnalysis> _logger;

    /// <summary>
    /// Construction has side effects: it reads the configuration file and starts loading every
    /// configured tenant. Creating a second instance repeats that work, though the shared semaphore
    /// still lets only one load run at a time.
    /// </summary>
    public RepositoryAnalysis(IServiceScopeFactory scopeFactory, ConfigManager configManager, bool preload, ILogger<RepositoryAnalysis> logger)
    {
        this._scopeFactory = scopeFactory;
        this._configManager = configManager;
        this._logger = logger;
        // Built per instance, so two instances do not share loaded rows even though they share the
        // semaphore.
        this._tenantCacheManagers = CacheFactory.Build<AnalysisEntry[]>(p =>
            p.WithMicrosoftMemoryCacheHandle().WithExpiration(ExpirationMode.Absolute, TimeSpan.FromHours(8)));


        // The configuration must be read before the preload asks for the connection list and
        // before any GetAnalysis call looks up a connection by name.
        this._configManager.ReadConfigFile();


        // Not awaited, so the constructor returns at once and the first real caller may find its
        // tenant still loading. That caller waits on the semaphore for up to ten seconds. Once it
        // gets the permit, it either finds the entry already cached or loads it itself.
        Task.Run(() =>
        {
            // Each configured connection name is used as a tenant key. The returned rows are
            // dropped here; the call matters only because it fills the cache.
            Parallel.ForEach(this._configManager.GetConnectionsLst().Select(a => a.Name), con =>
            {
                //load all tenants
                this.GetAnalysis(con);
            });
        });
    }

    /// <summary>
    /// Returns the cached rows for a tenant and loads them on a miss. The caller gets one of three
    /// results: the rows, an empty array if the semaphore is not obtained within ten seconds, or
    /// null if loading failed. A tenant whose view has no rows also yields an empty array.
    /// </summary>
    public AnalysisEntry[] GetAnalysis(string dbTenant, bool forceRefresh = false)
    {
        // The wait is bounded so a long load for one tenant cannot hold up callers for other
        // tenants indefinitely; on timeout nothing is read or changed.
        if (!_semaphoreSlim.Wait(TimeSpan.FromSeconds(10)))
        {
            return Array.Empty<AnalysisEntry>();
        }

        try
        {
            // Eviction runs under the same permit as the reload, so no other call can see the gap
            // between removing and re-adding. If the reload then fails, the old rows are gone and
            // null is returned until a later call succeeds.
            if (forceRefresh && this._tenantCacheManagers.Exists(dbTenant))
            {
                this._tenantCacheManagers.Remove(dbTenant);
            }

            // TryGetOrAdd runs the factory only when the key is absent. A null from the factory
            // stores nothing and makes TryGetOrAdd return false, which becomes a null result here.
            return this._tenantCacheManagers.TryGetOrAdd(dbTenant, _ =>
            {
                var result = this.LoadAnalysis(dbTenant);
                // For example, if tenant A loads 1,200 rows, a CacheItem under key A holding that
                // array is added and returned. A second call within eight hours returns the cached
                // array without touching the database.
                return result == null ? null : new CacheItem<AnalysisEntry[]>(dbTenant, result);
            }, out var o)
                ? o?.Value
                : null;
        }
        finally
        {
            // Released in finally so that an exception from the cache or the factory still frees
            // the permit; otherwise every later call would time out and get an empty array.
            _semaphoreSlim.Release();
        }
    }

    /// <summary>
    /// Called only from GetAnalysis's cache factory, so it always runs while the semaphore is held.
    /// Any exception, from building the context to running the query, is logged and turned into
    /// null.
    /// </summary>
    private AnalysisEntry[] LoadAnalysis(string dbTenant)
    {
        try
        {
            // The scope and the context are both disposed when the method returns, so the query
            // has to be fully materialized before then.
            using var scope = this._scopeFactory.CreateScope();
            using var dbContext = this.InitializeDatabaseConnection(scope, dbTenant);
            // ToArray runs the projection at once, so the rows are in memory before the context is
            // disposed. TenantName comes from the method argument rather than a column, so every
            // row from one call carries the same tenant key. If InitializeDatabaseConnection found
            // no connection, the context is null; reading vEvraraAnalyse then throws, and the
            // catch below logs it and returns null.
            return
                dbContext.vEvraraAnalyse.Select(_ => new AnalysisEntry()
                {
                    rn = _.rn,
                    Surcharge = _.Surcharge,
                    Zusatzentgelt = _.Zusatzentgelt,
                    AdmDate = _.AdmDate,
                    AdmMode = _.AdmMode,
                    CaseCount = _.CaseCount,
                    CauseText = _.CauseText,
                    ComparisonSum = _.ComparisonSum,
                    ComplaintCount = _.ComplaintCount,
                    ComplaintID = _.ComplaintId,
                    CreatedOn = _.CreatedOn,
                    DrgChanged = _.DrgChanged,
                    DrgFinal = _.DrgFinal,
                    DrgHospital = _.DrgHospital,
                    EntgErloes = _.EntgErloes,
                    EntgSonstige = _.EntgSonstige,
                    ExaminationOn = _.ExaminationOn,
                    FinalSum = _.FinalSum,
                    FinishedOn = _.FinishedOn,
                    FirstSum = _.FirstSum,
                    HospitalSum = _.HospitalSum,
                    IkHospital = _.IkHospital,
                    InternalDepartment = _.InternalDepartment,
                    IsCanceled = _.IsCanceled,
                    IsFinished = _.IsFinished,
                    JudgmentDate = _.JudgmentDate,
                    MainDepartment = _.MainDepartment,
                    MethodText = _.MethodText,
                    OpenItem = _.OpenItem,
                    OriginalSum = _.OriginalSum,
                    PatientName = _.PatientName,
                    RaDate = _.RaDate,
                    ReasonText = _.ReasonText,
                    SepDate = _.SepDate,
                    SourceImport = _.SourceImport,
                    StatusText = _.StatusText,
                    SumCase = _.SumCase,
                    SupplementCharge = _.SupplementCharge,
                    TenantName = dbTenant,
                    VentilationComparison = _.VentilationComparison,
                    VentilationFinal = _.VentilationFinal,
                    VentilationInitial = _.VentilationInitial,
                    VentilationMisc = _.VentilationMisc,
                    VentilationOriginal = _.VentilationOriginal,
                    VentilationOwn = _.VentilationOwn,
                    AdditionalReasonText = _.AdditionalReasonText,
                    AllWorkSteps = _.AllWorkSteps,
                    CaseTypeChanged = _.CaseTypeChanged,
                    CaseTypeFinal = _.CaseTypeFinal,
                    CaseTypeOriginal = _.CaseTypeOriginal,
                    CheckoutInputDate = _.CheckoutInputDate,
                    EVRARAInfo = _.EVRARAInfo,
                    ComparisonCostWeight = _.ComparisonCostWeight,
                    ComplaintCaseCount = _.ComplaintCaseCount,
                    ComplaintShortReason = _.ComplaintShortReason,
                    CompleteExaminerName = _.CompleteExaminerName,
                    CorrectComplaintCount = _.CorrectComplaintCount,
                    CostWeightOriginal = _.CostWeightOriginal,
                    CostWeightCase = _.CostWeightCase,
                    CostWeightChange = _.CostWeightChange,
                    CostWeightFinal = _.CostWeightFinal,
                    CostWeightFirst = _.CostWeightFirst,
                    CostWeightHospital = _.CostWeightHospital,
                    CurrentWorkStep = _.CurrentWorkStep,
                    DiscussionDisputeDate = _.DiscussionDisputeDate,
                    DiscussionDisputeDeadline = _.DiscussionDisputeDeadline,
                    DiscussionDocumentDeadline = _.DiscussionDocumentDeadline,
                    DiscussionMeetingDate = _.DiscussionMeetingDate,
                    DiscussionSecondDeadline = _.DiscussionSecondDeadline,
                    DrgHealthInsurance = _.DrgHealthInsurance,
                    EndPostProcess = _.EndPostProcess,
                    EntryReportDate = _.EntryReportDate,
                    FeeMinusSurcharge = _.FeeMinusSurcharge,
                    FinalDiffAmount = _.FinalDiffAmount,
                    HealthInsuranceName = _.HealthInsuranceName,
                    HealthInsuranceSum = _.HealthInsuranceSum,
                    IkHealthInsurance = _.IkHealthInsurance,
                    IsInComplaint = _.IsInComplaint,
                    LastInvoiceDate = _.LastInvoiceDate,
                    LawSuitResult = _.LawSuitResult,
                    LawsuitShortReason = _.LawsuitShortReason,
                    NursingRevenueComparison = _.NursingRevenueComparison,
                    NursingRevenueFinal = _.NursingRevenueFinal,
                    NursingRevenueInitial = _.NursingRevenueInitial,
                    NursingRevenueMisc = _.NursingRevenueMisc,
                    NursingRevenueOriginal = _.NursingRevenueOriginal,
                    NursingRevenueOwn = _.NursingRevenueOwn,
                    OtherFeeComparison = _.OtherFeeComparison,
                    OtherFeeFinal = _.OtherFeeFinal,
                    OtherFeeInitial = _.OtherFeeInitial,
                    OtherFeeMisc = _.OtherFeeMisc,
                    OtherFeeOriginal = _.OtherFeeOriginal,
                    OtherFeeOwn = _.OtherFeeOwn,
                    SGDate = _.SGDate,
                    StarPostProcess = _.StarPostProcess,
                    DiscussionStartProcess = _.DiscussionStartProcess,
                    SecondPerformanceDecisionDate = _.SecondPerformanceDecisionDate,
                    DiscussionSecondPerformanceDecisionDate = _.DiscussionSecondPerformanceDecisionDate,
                    DiscussionEndPostProcess = _.DiscussionEndPostProcess,
                    StartDateComplaint = _.StartDateComplaint,
                    SumFeeCase = _.SumFeeCase,
                    SupplementChargeProof = _.SupplementChargeProof,
                    VentilationComparisonDifference = _.VentilationComparisonDifference,
                    VentilationFinalDifference = _.VentilationFinalDifference,
                    VentilationInitialDifference = _.VentilationInitialDifference,
                    VentilationMD = _.VentilationMD,
                    VentilationMiscDifference = _.VentilationMiscDifference,
                    VentilationOwnDifference = _.VentilationOwnDifference,
                    ZEDifference = _.ZEDifference,
                    ZEFinal = _.ZEFinal,
                    BSGDate = _.BSGDate,
                    CaseIDHospital = _.CaseIDHospital,
                    ComparisonDRG = _.ComparisonDRG,
                    ComparisonLOS = _.ComparisonLOS,
                    ComplaintCaseCountLost = _.ComplaintCaseCountLost,
                    ComplaintCaseCountWon = _.ComplaintCaseCountWon,
                    ComplaintEndReasonName = _.ComplaintEndReasonName,
                    CostWeightHealthInsurance = _.CostWeightHealthInsurance,
                    DiscussionDocumentSentOn = _.DiscussionDocumentSentOn,
                    DiscussionMeetingResultName = _.DiscussionMeetingResultName,
                    DocumentSendPlanedOn = _.DocumentSendPlanedOn,
                    DRGFirst = _.DRGFirst,
                    IKEntlStandort = _.IKEntlStandort,
                    IsInComplaintHauptverfahren = _.IsInComplaintHauptverfahren,
                    LawFirmNameList = _.LawFirmNameList,
                    LengthOfStayFinal = _.LengthOfStayFinal,
                    LengthOfStayOriginal = _.LengthOfStayOriginal,
                    LSGDate = _.LSGDate,
                    NursingRevenueComparisonDifference = _.NursingRevenueComparisonDifference,
                    NursingRevenueFinalDifference = _.NursingRevenueFinalDifference,
                    NursingRevenueInitialDifference = _.NursingRevenueInitialDifference,
                    NursingRevenueMD = _.NursingRevenueMD,
                    NursingRevenueMiscDifference = _.NursingRevenueMiscDifference,
                    NursingRevenueOwnDifference = _.NursingRevenueOwnDifference,
                    OriginalComparisonSumDifference = _.OriginalComparisonSumDifference,
                    OriginalFinalSumDifference = _.OriginalFinalSumDifference,
                    OriginalHospitalSumDifference = _.OriginalHospitalSumDifference,
                    OriginalInitialSumDifference = _.OriginalInitialSumDifference,
                    OtherFeeComparisonDifference = _.OtherFeeComparisonDifference,
                    OtherFeeFinalDifference = _.OtherFeeFinalDifference,
                    OtherFeeInitialDifference = _.OtherFeeInitialDifference,
                    OtherFeeMD = _.OtherFeeMD,
                    OtherFeeMiscDifference = _.OtherFeeMiscDifference,
                    OtherFeeOwnDifference = _.OtherFeeOwnDifference,
                    VentilationMDDifference = _.VentilationMDDifference,
                    ComplaintCaseCountNoResult = _.ComplaintCaseCountNoResult,
                    CorrectComplaintCountHauptVerfahren = _.CorrectComplaintCountHauptVerfahren,
                    JudgmentDateBSG = _.JudgmentDateBSG,
                    JudgmentDateLSG = _.JudgmentDateLSG,
                    LengthOfStayChange = _.LengthOfStayChange,
                    LengthOfStayFirst = _.LengthOfStayFirst,
                    LengthOfStayHospital = _.LengthOfStayHospital,
                    LengthOfStayHealthInsurance = _.LengthOfStayHealthInsurance,
                    NursingRevenueMDDifference = _.NursingRevenueMDDifference,
                    OriginalMDSumDifference = _.OriginalMDSumDifference,
                    OtherFeeMDDifference = _.OtherFeeMDDifference,
                    ComplaintCountHasFinalSimVar = _.ComplaintCountHasFinalSimVar,
                    Additional_ICDOPS = _.Additional_ICDOPS,
                    DRGPEPP = _.DRGPEPP,
                    Main_ICDOPS = _.Main_ICDOPS
                }).ToArray();
        }
        catch (Exception e)
        {
            // The exception is logged with the method name and swallowed; the null returned below
            // tells GetAnalysis not to cache anything.
            this._logger.LogError(e, $"Unable to {nameof(this.LoadAnalysis)}()");
        }

        // Reached only through the catch, since the try block returns on success.
        return null;
    }

    /// <summary>
    /// Resolves a context from the caller's scope and points it at the tenant's database by setting
    /// InstanceConnectionString before any query runs. Returns null when the configuration has no
    /// connection under that name, so an unknown tenant never reaches a database.
    /// </summary>
    private IXROVOAppDbContext InitializeDatabaseConnection(IServiceScope scope, string dbTenant)
    {
        var connection = this._configManager.GetConnection(dbTenant);
        // For example, if the configuration holds connections named A and B, a request for C ends
        // here with null.
        if (connection == null)
        {
            return null;
        }

        // Resolved from the scope passed in, so its lifetime ends with the scope that LoadAnalysis
        // disposes.
        var mdkrAppDbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
        // Must be set before the first query, since this connection string decides which tenant
        // database the context reads.
        mdkrAppDbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
        return mdkrAppDbContext;
    }
}
