/*
 * Builds a flattened, queryable view of complaint records. The constructor reads the
 * configuration, opens a service scope and resolves a database context, setting that context's
 * connection string from the active connection. The repository keeps this one context for its
 * whole lifetime. GetComplaints returns an IQueryable that projects each complaint row, with its
 * lookup tables, simulation variants, cases, work steps and lawsuit data, into a ComplaintEntry.
 * The query is only composed here and runs against the database when the caller enumerates it.
 */
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Torrador.IXROVO.Database.Tables;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace Torrador.IXROVO.Database.Repositories
{
	public class RepositoryComplaints : IRepositoryComplaints
	{
		/// <summary>
		/// The order matters: _configManager must be assigned and ReadConfigFile called before
		/// InitializeDatabaseConnection, because that method reads ActualConnection from the config
		/// manager.
		/// </summary>
		public RepositoryComplaints(IServiceScopeFactory scopeFactory, ConfigManager configManager)
		{
			_configManager = configManager;
			configManager.ReadConfigFile();
			_dbContext = InitializeDatabaseConnection(scopeFactory.CreateScope());
		}

		private readonly ConfigManager _configManager;
		/// <summary>
		/// This context is resolved once, from the scope created in the constructor, and serves
		/// every query this repository hands out.
		/// </summary>
		private readonly IXROVOAppDbContext _dbContext;

		public Task<IQueryable<ComplaintEntry>> GetComplaints()
		{
			return LoadComplaints();
		}
		
		/// <summary>
		/// Every field of ComplaintEntry is written as an expression over the complaint row, so the
		/// provider can translate navigation properties and subqueries into SQL rather than loading
		/// the related rows separately.
		/// </summary>
		private Task<IQueryable<ComplaintEntry>> LoadComplaints()
		{
			// The catch writes the exception to the console and rethrows it with its stack intact.
			// Errors raised while running the query surface later, at enumeration, outside this
			// block.
			try
			{
				// The task only builds the query expression; no rows are read inside it.
				return Task.Run(() =>
				{
					// OriginalSum uses the first variant flagged IsOriginal or of type 1. Side
					// reasons count unless IsMainReason is true, so a null flag counts as a side
					// reason. DrgChanged needs a non-empty final DRG that differs from the
					// original. The change fields subtract original from final, so a final stay of
					// 5 against an original of 7 gives -2. The current deadline and work step come
					// from the unfinished step with an AbstractWorkStepID and the earliest
					// DeadlineOn. Short reasons with a null LawSuitMode match both the complaint
					// and the lawsuit reason. CaseIdImport picks the case whose SimVarID equals
					// the SeqNum of the type-1 variant.
					return _dbContext.tEvraraComplaint.Select(_ => new ComplaintEntry()
						{
							ComplaintID = _.ComplaintID,
							CaseIDsHospital  = _.CaseIDsHospital,
							PatientName = _.PatientLastName + ", " + _.PatientFirstName,
							PatientDateOfBirth = _.PatientDateOfBirth,
							PatientSex = _.PatientSex,
							OriginalSum = _.SimulationVariants.FirstOrDefault(s => s.IsOriginal || s.SimulationTypeID == 1).SumFee,
		                    FirstSum = _.FirstSum,
		                    FinalSum = _.FinalSum,
							FinalDiffAmount = _.FinalDiffAmount,
		                    HealthInsuranceSum = _.HealthInsuranceSum,
		                    HospitalSum = _.HospitalSum,

		                    HealthInsuranceID = _.HealthInsuranceID,
							HealthInsuranceRefNo = _.HealthInsuranceRefNo,
							LastInvoiceDate = _.LastInvoiceDate,
							
		                    HealthInsuranceIk = _.HealthInsurance.IK,
		                    HealthInsuranceName = _.HealthInsurance.Name,

		                    IsFinished = _.FinishedOn.HasValue,
		                    ReasonText = _.MainReason.Name,
		                    MethodText = _.Method.Name,
		                    AdditionalReasonText = string.Join(", ", _.SideReasons.Where(s => !s.IsMainReason.HasValue || !s.IsMainReason.Value).Select(s => s.ComplaintReason.Name)),
		                    CauseText = _.Cause.Name,
		                    StatusText = _.Status.Name,

		                    PatientStayFrom = _.PatientStayFrom,
		                    PatientStayTo = _.PatientStayTo,
                            ExaminationOn = _.ExaminationOn,

							DrgOriginal = _.DrgOriginal,
							DrgFinal = _.DrgFinal,
							DrgHealthInsurance = _.DrgHealthInsurance,
							DrgHospital = _.DrgHospital,

		                    DrgChanged = !string.IsNullOrEmpty(_.DrgFinal) && _.DrgOriginal != _.DrgFinal ? true : false,


							LengthOfStayOriginal = _.LengthOfStayOriginal,
							LengthOfStayFinal = _.LengthOfStayFinal,
							LengthOfStayHealthInsurance = _.LengthOfStayHealthInsurance,
							LengthOfStayFirst = _.LengthOfStayFirst,
							LengthOfStayHospital = _.LengthOfStayHospital,
							LengthOfStayChange = _.LengthOfStayFinal - _.LengthOfStayOriginal,

							CostWeightOriginal = _.CostWeightOriginal,
							CostweightFinal = _.CostweightFinal,
							CostweightHealthInsurance = _.CostweightHealthInsurance,
							CostweightHospital = _.CostweightHospital,
							CostweightChange = _.CostweightFinal - _.CostWeightOriginal,

							OpenItem = _.OpenItem,
							SupplementCharge = _.SupplementCharge,
							SupplementChargeProof = _.SupplementChargeProof,
							MainDepartment  = _.MainDepartment,

		                    InternalDepartment = _.InternalDepartment.InternalDeptCode,

                            WorkflowPlan = _.WorkflowPlan.Name,
							CaseTypeOriginal = _.CaseTypeOriginal.Name,
		                    CaseTypeFinal = _.CaseTypeFinal.Name,
		                    CaseTypeChanged = _.CaseTypeIdFinal.HasValue && _.CaseTypeIdOriginal != _.CaseTypeIdFinal ? true : false,

							CurrentDeadlineOn = _.WorkSteps.Where(w => !w.FinishedOn.HasValue && w.AbstractWorkStepID.HasValue).OrderBy(w => w.DeadlineOn).FirstOrDefault().DeadlineOn,
							CurrentWorkStep = _.WorkSteps.Where(w => !w.FinishedOn.HasValue && w.AbstractWorkStepID.HasValue).OrderBy(w => w.DeadlineOn).FirstOrDefault().Name,

                            AllWorkSteps = string.Join("; ", _.WorkSteps.Select(w => w.Name)),

							CreatedOn = _.CreatedOn,
							CreatedByUser = _.CreatedByUser == null ? string.Empty : _.CreatedByUser.FullName,
							ModifiedOn = _.ModifiedOn,
							ModifiedByUser = _.ModifiedByUser == null ? string.Empty : _.ModifiedByUser.FullName,

							FinishedOn = _.FinishedOn,
							FinishedByUser = _.FinishedByUser == null ? string.Empty : _.FinishedByUser.FullName,
		                    ComplaintEndReasonName = _.EndReason.Name,
		                    Short = _.Examiner.Short,

		                    CompleteExaminerName = string.Join(" ", new[] { _.Examiner.Title, _.Examiner.FirstName, _.Examiner.LastName }),
		                    
							CasesChangedByImport = _.Cases.Any(c => c.SimVarID == 1 && c.TransferHistorie.Any(t => _.ModifiedOn < t.TransferZeit)),
							
							DocumentsOrderedOn = _.DocumentsOrderedOn,
							DocumentSendPlanedOn = _.DocumentSendPlanedOn,
							DocumentSentOn = _.DocumentSentOn,
							DocumentsReceiptEVRARAOn = _.DocumentsReceiptEVRARAOn,

							DocUser = _.DocumentUser == null ? string.Empty : _.DocumentUser.FullName,

							CostWeightFirst = _.CostWeightFirst,
							DRGFirst = _.DRGFirst,

							ResultID = _.ResultID,
							EntryReportDate = _.EntryReportDate,
							ComplaintOriginalSum = _.OriginalSum,
							MainIcdOps = _.Main_ICDOPS,
							AdditionalIcdOps = _.Additional_ICDOPS,
							StartDateComplaint = _.StartDateComplaint,

							RaDate = _.Lawsuit.RaDate,
							DiscussionMeetingDate = _.Lawsuit.DiscussionMeetingDate,
							JudgmentDate = _.Lawsuit.JudgmentDate,
							DiscussionMeetingResultName = _.Lawsuit.DiscussionMeetingResult.Name,

							LawFirmNameList = _.Lawsuit.LawFirm.Name,

                            SGDate = _.Lawsuit.SGDate,
							ComplaintShortReason = _.ShortReasons.FirstOrDefault(s => (!s.IsMainReason.HasValue || s.IsMainReason.Value) && (!s.LawSuitMode.HasValue || !s.LawSuitMode.Value)).ReasonName,
		                    LawsuitShortReason = _.ShortReasons.FirstOrDefault(s => (!s.IsMainReason.HasValue || s.IsMainReason.Value) && (!s.LawSuitMode.HasValue || s.LawSuitMode.Value)).ReasonName,
							FileNumberRA = _.Lawsuit.FileNumberRA,
							FileNumberSG = _.Lawsuit.FileNumberSG,
							LSGDate = _.Lawsuit.LSGDate,
							FileNumberLSG = _.Lawsuit.FileNumberLSG,
							BSGDate = _.Lawsuit.BSGDate,
							FileNumberBSG = _.Lawsuit.FileNumberBSG,


							ComparisonSum = _.SimulationVariants.FirstOrDefault(s => s.SimulationTypeID == 5).SumFee,
							MdSum = _.SimulationVariants.FirstOrDefault(s => s.SimulationTypeID == 2).SumFee,

                            ComparisonLOS = _.Cases.FirstOrDefault(c => c.SimVarID == 5).LOS,
                            ComparisonDRG = _.Cases.FirstOrDefault(c => c.SimVarID == 5).DRG,

							CaseIdImport = _.Cases.FirstOrDefault(c => c.SimVarID == _.SimulationVariants.FirstOrDefault(s => s.SimulationTypeID == 1).SeqNum).CaseIDImport
						});
				});
			}
			catch (Exception ex)
			{
				// Logging is the only handling here, and the rethrow passes the failure on to the
				// caller.
				Console.WriteLine(ex);
				throw;
			}
		}

		/// <summary>
		/// The precondition is that _configManager is set and its file already read, since
		/// ActualConnection is taken from it.
		/// </summary>
		private IXROVOAppDbContext InitializeDatabaseConnection(IServiceScope scope)
		{
			var connection = _configManager.ActualConnection;

			// GetRequiredService throws if the context type is not registered in the container.
			var dbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();

			// The connection string is set on the resolved instance after it is created, so it
			// must be in place before the first query runs.
			dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);

			return dbContext;
		}
	}
}
