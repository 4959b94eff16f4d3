/*
 * Exposes the application's database to Entity Framework Core as a single context. Each DbSet
 * property names one entity set, and EF Core discovers these properties and assigns them when a
 * context is constructed. Callers query through properties such as Faelle or tEvraraCase and
 * commit changes with SaveChanges on the same instance. The entity types come from several
 * namespaces (Tables, Views, StoredProcedureModels and the _301 Segments and Messages groups), and
 * all of them join one model. Nullable annotations are off, so the uninitialised DbSet and string
 * properties raise no warnings.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database;

public partial class IXROVOAppDbContext : DbContext
{
    /// <summary>
    /// Each new context starts at 60 minutes, which is 3600 seconds. A caller can change it on one
    /// instance without affecting others, because it is an instance auto-property. It is a TimeSpan
    /// rather than a DbSet, so EF Core does not treat it as part of the model.
    /// </summary>
    public TimeSpan CommandTimeout { get; set; } = TimeSpan.FromMinutes(60);

    /// <summary>
    /// This constructor passes no DbContextOptions, so the base DbContext must get its provider and
    /// connection from OnConfiguring. If no provider ends up configured, EF Core throws on the
    /// first database access, not at construction. It lets code create a context with plain new.
    /// </summary>
    public IXROVOAppDbContext()
    {
    }

    /// <summary>
    /// The base DbContext assigns every DbSet property that has a public setter during
    /// construction, so these are not left null despite having no initialiser. By EF Core
    /// convention the table name comes from the property name unless the model configuration sets
    /// another. Renaming a property can therefore change both the table it targets and every caller
    /// using it.
    /// </summary>
    public virtual DbSet<Tables.Entgelte> Entgelte { get; set; }
    public virtual DbSet<Tables.Faelle> Faelle { get; set; }
    public virtual DbSet<Tables.Fallbemerkung> Fallbemerkung { get; set; }

    /// <summary>
    /// This is an ordinary string that stays null until a caller sets it. EF Core only discovers
    /// DbSet properties, so it sits among them without becoming an entity or column.
    /// </summary>
    public string InstanceConnectionString { get; set; }
    /// <summary>
    /// Underscores in property names carry unchanged into the convention table name, so
    /// KAIN_INKA_Kopf maps to a table named exactly that unless configured otherwise.
    /// </summary>
    public virtual DbSet<Tables.KAIN_INKA_Kopf> KAIN_INKA_Kopf { get; set; }
    public virtual DbSet<Tables.KAIN_INKA_PVT> KAIN_INKA_PVT { get; set; }
    public virtual DbSet<Tables.KAIN_INKA_PVV> KAIN_INKA_PVV { get; set; }
    public virtual DbSet<Tables.Log_Nachrichten> Log_Nachrichten { get; set; }
    public virtual DbSet<Tables.Pflegesaetze> Pflegesaetze { get; set; }
    public virtual DbSet<Tables.Rechnungen> Rechnungen { get; set; }
    public virtual DbSet<Tables.tEvraraCase> tEvraraCase { get; set; }
    public virtual DbSet<Tables.tEvraraAnfmMbeg> tEvraraAnfmMbeg { get; set; }
    public virtual DbSet<Tables.tEvraraCaseNotice> tEvraraCaseNotice { get; set; }
    public virtual DbSet<Tables.tEvraraVersion> tEvraraVersion { get; set; }
    public virtual DbSet<Tables.tEvraraCaseType> tEvraraCaseType { get; set; }
    public virtual DbSet<Tables.tEvraraLeInspection> tEvraraLeInspection { get; set; }
    public virtual DbSet<Tables.tEvraraProgramState> tEvraraProgramState { get; set; }
    /// <summary>
    /// The property name starts with an upper-case T while its entity type starts with a lower-case
    /// t. Callers must use TEvraraImportServiceLog, and the convention table name follows this
    /// property name, not the type name.
    /// </summary>
    public virtual DbSet<Tables.tEvraraImportServiceLog> TEvraraImportServiceLog { get; set; }
    public virtual DbSet<Tables.tEvraraComplaint> tEvraraComplaint { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintType> tEvraraComplaintType { get; set; }
    public virtual DbSet<Tables.tEvraraLeICD> tEvraraLeICD { get; set; }
    public virtual DbSet<Tables.tEvraraLeQuestion> tEvraraLeQuestion { get; set; }
    public virtual DbSet<Tables.tEvraraLeQuestionUpdate> tEvraraLeQuestionUpdate { get; set; }
    public virtual DbSet<Tables.tEvraraLeEmit> tEvraraLeEmit { get; set; }
    public virtual DbSet<Tables.tEvraraLeEventDataResponse> tEvraraLeEventDataResponse { get; set; }
    public virtual DbSet<Tables.tEvraraLeProcessCloseEvent> tEvraraLeProcessCloseEvent { get; set; }
    /// <summary>
    /// The property name TEvraraLeEventInfos differs from its entity type tEvraraLeEventInfoData in
    /// both case and wording. Queries go through the property name, and unless configured otherwise
    /// the table name does too.
    /// </summary>
    public virtual DbSet<Tables.tEvraraLeEventInfoData> TEvraraLeEventInfos { get; set; }
    public virtual DbSet<Tables.tEvraraLeContactPerson> tEvraraLeContactPerson { get; set; }
    public virtual DbSet<Tables.tEvraraLeValuator> tEvraraLeValuator { get; set; }
    public virtual DbSet<Tables.tEvraraLeVdp> tEvraraLeVdp { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentRequestSearch> tEvraraLeDocumentRequestSearch { get; set; }
    public virtual DbSet<Tables.tEvraraLeOPS> tEvraraLeOPS { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentDownloadIgnore> tEvraraLeDocumentDownloadIgnore { get; set; }
    public virtual DbSet<Tables.tEvraraLeInspectionCase> tEvraraLeInspectionCase { get; set; }
    public virtual DbSet<Tables.tEvraraLeKdlTypes> tEvraraLeKdlTypes { get; set; }
    public virtual DbSet<Tables.tEvraraLeAdditionalCharges> tEvraraLeAdditionalCharges { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentMapSegment> tEvraraLeDocumentMapSegment { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentMapRule> tEvraraLeDocumentMapRule { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentRequest> tEvraraLeDocumentRequest { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintChangeLog> tEvraraComplaintChangeLog { get; set; }
    public virtual DbSet<Tables.tEvraraDepartment> tEvraraDepartment { get; set; }
    public virtual DbSet<Tables.tEvraraDiagnosis> tEvraraDiagnosis { get; set; }
    public virtual DbSet<Tables.tEvraraQUAMERATransfer> tEvraraQUAMERATransfer { get; set; }
    public virtual DbSet<Tables.tEvraraDocument> tEvraraDocument { get; set; }
    public virtual DbSet<Tables.tEvraraDocumentData> tEvraraDocumentData { get; set; }
    public virtual DbSet<Tables.tEvraraDocumentFolders> tEvraraDocumentFolders { get; set; }
    public virtual DbSet<Tables.tEvraraFee> tEvraraFee { get; set; }
    public virtual DbSet<Tables.tEvraraGroup> tEvraraGroup { get; set; }
    public virtual DbSet<Tables.tEvraraGroupRole> tEvraraGroupRole { get; set; }
    public virtual DbSet<Tables.tEvraraGroupPermission> tEvraraGroupPermission { get; set; }
    public virtual DbSet<Tables.tEvraraExternalGroup> tEvraraExternalGroup { get; set; }
    public virtual DbSet<Tables.tEvraraFeature> tEvraraFeature { get; set; }
    public virtual DbSet<Tables.tEvraraFeatureGroup> tEvraraFeatureGroup { get; set; }
    public virtual DbSet<Tables.tEvraraHealthInsurance> tEvraraHealthInsurance { get; set; }
    public virtual DbSet<Tables.tEvraraHospital> tEvraraHospital { get; set; }
    public virtual DbSet<Tables.tEvraraInternalDepartment> tEvraraInternalDepartment { get; set; }
    public virtual DbSet<Tables.tEvraraInvoice> tEvraraInvoice { get; set; }
    /// <summary>
    /// C# names are case-sensitive, so tEvraraLEDocumentData and the sets spelled with Le are
    /// distinct members. Callers must match the LE or Le casing exactly, and tEvraraLEDocumentData
    /// is a separate type from tEvraraDocumentData.
    /// </summary>
    public virtual DbSet<Tables.tEvraraLEDocumentData> tEvraraLEDocumentData { get; set; }
    public virtual DbSet<Tables.tEvraraLEDocumentDescription> tEvraraLEDocumentDescription { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentKind> tEvraraLeDocumentKind { get; set; }
    public virtual DbSet<Tables.tEvraraLeDocumentType> tEvraraLeDocumentType { get; set; }
    public virtual DbSet<Tables.tEvraraLEProcess> tEvraraLEProcess { get; set; }
    public virtual DbSet<Tables.tEvraraLEProcessController> tEvraraLEProcessController { get; set; }
    public virtual DbSet<Tables.tEvraraLEProcessUpdateQueue> tEvraraLEProcessUpdateQueue { get; set; }
    public virtual DbSet<Tables.tEvraraOptionen> tEvraraOptionen { get; set; }
    public virtual DbSet<Tables.tEvraraSimulationType> tEvraraSimulationType { get; set; }
    public virtual DbSet<Tables.tEvraraSimulationVariant> tEvraraSimulationVariant { get; set; }
    public virtual DbSet<Tables.tEvraraUser> tEvraraUser { get; set; }
    public virtual DbSet<Tables.tEvraraUserPermissionDenial> tEvraraUserPermissionDenial { get; set; }
    public virtual DbSet<Tables.tEvraraUserRolePermissionDenial> tEvraraUserRolePermissionDenial { get; set; }
    public virtual DbSet<Tables.tEvraraUserSettings> tEvraraUserSettings { get; set; }
    public virtual DbSet<Tables.tEvraraMailRecipients> tEvraraMailRecipients { get; set; }
    public virtual DbSet<Tables.tEvraraMailMetadata> tEvraraMailMetadata { get; set; }
    public virtual DbSet<Tables.tEvraraMailAttachments> tEvraraMailAttachments { get; set; }
    public virtual DbSet<Tables.tEvraraMailMetaData_Attachments> tEvraraMailMetaData_Attachments { get; set; }
    public virtual DbSet<Tables.tEvraraMailMetaData_Recipients> tEvraraMailMetaData_Recipients { get; set; }
    public virtual DbSet<Tables.tEvraraUserRole> tEvraraUserRole { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintReason> tEvraraComplaintReason { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintMethod> tEvraraComplaintMethod { get; set; }
    public virtual DbSet<Tables.tEvraraReason> tEvraraReason { get; set; }
    public virtual DbSet<Tables.tEvraraReportLayout> tEvraraReportLayout { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintCause> tEvraraComplaintCause { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintStatus> tEvraraComplaintStatus { get; set; }
    public virtual DbSet<Tables.tEvraraWorkflowPlan> tEvraraWorkflowPlan { get; set; }
    public virtual DbSet<Tables.tEvraraWorkStep> tEvraraWorkStep { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintEndReason> tEvraraComplaintEndReason { get; set; }
    public virtual DbSet<Tables.tEvraraExaminer> tEvraraExaminer { get; set; }
    public virtual DbSet<Tables.tEvraraEVRARA> tEvraraEVRARA { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintDiscussionMeetingResult> tEvraraComplaintDiscussionMeetingResult { get; set; }
    public virtual DbSet<Tables.tEvraraShortReason> tEvraraShortReason { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintPostProcess> tEvraraComplaintPostProcess { get; set; }
    public virtual DbSet<Tables.tEvraraProcedure> tEvraraProcedure { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintHistory> tEvraraComplaintHistory { get; set; }
    public virtual DbSet<Tables.tEvraraLeProcessUpdateState> tEvraraLeProcessUpdateState { get; set; }
    public virtual DbSet<Tables.tEvraraLeLocation> tEvraraLeLocation { get; set; }

    /// <summary>
    /// [Obsolete] with a message but no error flag only raises a compiler warning, so existing
    /// users keep compiling. New code should read tEvraraAuditRates instead. Removing this property is
    /// a breaking change for anything still using it.
    /// </summary>
    [Obsolete("Use tEvraraAuditRates in further version! Old version 2024.0.1")]
    public virtual DbSet<Tables.tEvraraAuditrate> tEvraraAuditrate { get; set; }

    public virtual DbSet<Tables.tEvraraStatisticHospitals> tEvraraStatisticHospitals { get; set; }
    /// <summary>
    /// This set and the obsolete tEvraraAuditrate are separate entity types whose names differ only
    /// in casing and plural. Both stay in the model, so both sets resolve to their own tables.
    /// </summary>
    public virtual DbSet<Tables.tEvraraAuditRates> tEvraraAuditRates { get; set; }
    public virtual DbSet<Tables.tEvraraStatisticMainInsurances> tEvraraStatisticMainInsurances { get; set; }
    public virtual DbSet<Tables.tEvraraStatisticMainInsuranceStatistic> tEvraraStatisticMainInsuranceStatistic { get; set; }
    public virtual DbSet<Tables.tEvraraStatisticSubInsurances> tEvraraStatisticSubInsurances { get; set; }
    public virtual DbSet<Tables.tEvraraStatisticMainSubInsuranceMapping> tEvraraStatisticMainSubInsuranceMapping { get; set; }
    public virtual DbSet<Tables.tEvraraActivityLog> tEvraraActivityLog { get; set; }
    public virtual DbSet<Tables.tEvraraInkaQueue> tEvraraInkaQueue { get; set; }
    public virtual DbSet<Tables.tEvraraMbegQueue> tEvraraMbegQueue { get; set; }
    public virtual DbSet<Tables.tEvraraCaseInsuranceMapping> tEvraraCaseInsuranceMapping { get; set; }
    public virtual DbSet<Tables.tDwhFall> tDwhFall { get; set; }
    public virtual DbSet<Tables.tDwhAbteilung> tDwhAbteilung { get; set; }
    public virtual DbSet<Tables.tDwhDiagnose> tDwhDiagnose { get; set; }
    public virtual DbSet<Tables.tDwhProzedur> tDwhProzedur { get; set; }
    public virtual DbSet<Tables.tDwhEntgeltAbg> tDwhEntgeltAbg { get; set; }
    public virtual DbSet<Tables.tEvraraMilezoImport> tEvraraMilezoImport { get; set; }

    public virtual DbSet<Tables.TransferHistorie> TransferHistorie { get; set; }
    public virtual DbSet<Tables.Diagnose> Diagnose { get; set; }
    public virtual DbSet<Tables.DiaTyp> DiaTyp { get; set; }
    public virtual DbSet<Tables.Operationen> Operationen { get; set; }
    /// <summary>
    /// The two sets whose types come from the Views namespace join the same model as the tables.
    /// The same naming convention applies to them, so the property name is the mapped name unless
    /// the model configuration overrides it.
    /// </summary>
    public virtual DbSet<Views.v301Case> v301Case { get; set; }
    public virtual DbSet<Views.vP21Case> vP21Case { get; set; }

    /// <summary>
    /// The property name vEvraraAnalyse drops the underscore that its entity type vEvrara_Analyse
    /// has. Callers must use the property name, and the convention table name is derived from it.
    /// </summary>
    public virtual DbSet<Tables.vEvrara_Analyse> vEvraraAnalyse { get; set; }
    public virtual DbSet<Tables.tEvraraMdmClientApiKeys> tEvraraMdmClientApiKeys { get; set; }
    /// <summary>
    /// The entity type comes from the StoredProcedureModels namespace but is exposed like any other
    /// set. EF Core therefore includes it in the model, and it can be queried with LINQ or with raw
    /// SQL through this set.
    /// </summary>
    public virtual DbSet<StoredProcedureModels.ComplaintList> ComplaintList { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintContactPerson> tEvraraComplaintContactPerson { get; set; }
    public virtual DbSet<Tables.tEvraraContactPerson> tEvraraContactPerson { get; set; }
    public virtual DbSet<Tables.tEvraraCourt> tEvraraCourt { get; set; }
    public virtual DbSet<Tables.tEvraraCourtContactPerson> tEvraraCourtContactPerson { get; set; }
    public virtual DbSet<Tables.tEvraraLawFirmContactPerson> tEvraraLawFirmContactPerson { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintLawsuitEndReason> tEvraraComplaintLawsuitEndReason { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintLawsuit> tEvraraComplaintLawsuit { get; set; }
    public virtual DbSet<Tables.tEvraraLawFirm> tEvraraLawFirm { get; set; }
    public virtual DbSet<Tables.tEvraraPostProcessEndReason> tEvraraPostProcessEndReason { get; set; }
    public virtual DbSet<Tables.tEvraraPostProcessShortReason> tEvraraPostProcessShortReason { get; set; }
    public virtual DbSet<Tables.tEvraraProcessEndReason> tEvraraProcessEndReason { get; set; }
    public virtual DbSet<Tables.tEvraraComplaintDiscussionMethod> tEvraraComplaintDiscussionMethod { get; set; }
    public virtual DbSet<Tables.tEvraraAbstractWorkStep> tEvraraAbstractWorkStep { get; set; }
    public virtual DbSet<Tables.tEvraraPostProcessStatus> tEvraraPostProcessStatus { get; set; }

    /// <summary>
    /// Obsolete without a message still compiles. Each use raises only a generic compiler warning
    /// that names no replacement, and the set remains mapped in the model like the others.
    /// </summary>
    [Obsolete]
    public virtual DbSet<Tables.tEvraraStatistics> tEvraraStatistics { get; set; }


    /// <summary>
    /// The _301 namespace starts with an underscore because a C# identifier cannot begin with a
    /// digit. The order of DbSet properties has no effect on mapping, so the interleaving of
    /// Segments and Messages sets below carries no meaning, and a new set can go anywhere.
    /// </summary>
    public virtual DbSet<Tables._301.Segments.tEvrara301Diagnose> tEvrara301Diagnose { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301Operation> tEvrara301Operation { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentAUF> tEvrara301SegmentAUF { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentCUX> tEvrara301SegmentCUX { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentDAU> tEvrara301SegmentDAU { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentDPV> tEvrara301SegmentDPV { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentFKT> tEvrara301SegmentFKT { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentKOS> tEvrara301SegmentKOS { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentREC> tEvrara301SegmentREC { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentRZA> tEvrara301SegmentRZA { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentUWD> tEvrara301SegmentUWD { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentZLG> tEvrara301SegmentZLG { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentZPR> tEvrara301SegmentZPR { get; set; }
    /// <summary>
    /// Of the _301 sets, seven come from the Messages sub-namespace: SAMU, AMBO, ZAAO, ENTL, ANFM,
    /// KOUB and MBEG. Every other _301 set comes from Segments, so the two kinds are told apart by
    /// the namespace and not by their position.
    /// </summary>
    public virtual DbSet<Tables._301.Messages.tEvrara301SAMU> tEvrara301SAMU { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentINV> tEvrara301SegmentINV { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentNAD> tEvrara301SegmentNAD { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentRED> tEvrara301SegmentRED { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentREL> tEvrara301SegmentREL { get; set; }
    public virtual DbSet<Tables._301.Messages.tEvrara301AMBO> tEvrara301AMBO { get; set; }
    public virtual DbSet<Tables._301.Messages.tEvrara301ZAAO> tEvrara301ZAAO { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentENA> tEvrara301SegmentENA { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentBDG> tEvrara301SegmentBDG { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentEZV> tEvrara301SegmentEZV { get; set; }
    public virtual DbSet<Tables._301.Messages.tEvrara301ENTL> tEvrara301ENTL { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentIBE> tEvrara301SegmentIBE { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentLEI> tEvrara301SegmentLEI { get; set; }
    public virtual DbSet<Tables._301.Segments.tEvrara301SegmentPRZ> tEvrara301SegmentPRZ { get; set; }
    public virtual DbSet<Tables._301.Messages.tEvrara301ANFM> tEvrara301ANFM { get; set; }
    public virtual DbSet<Tables._301.Messages.tEvrara301KOUB> tEvrara301KOUB { get; set; }
    /// <summary>
    /// The tEvrara301MBEG type is separate from the tEvraraMbegQueue and tEvraraAnfmMbeg types.
    /// Shared letters in the names create no relationship between these sets unless the model
    /// configuration declares one.
    /// </summary>
    public virtual DbSet<Tables._301.Messages.tEvrara301MBEG> tEvrara301MBEG { get; set; }
}
