/*
 * Builds a flat list of Case301 records, one for each "301"-sourced complaint on each case number,
 * by joining case data from a view repository with complaints, correction invoices, transfer
 * history, insurer names and fee rows read through an EF Core context. The constructor resolves
 * the helper repositories and the context from a new DI scope, reads the config file, and sets the
 * context's connection string only when an active connection exists. GetCases drains the async
 * stream from LoadCases into a list, so all database work finishes before the caller queries the
 * result.
 */
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.Metrics;
using System.Linq;

namespace Torrador.IXROVO.Database.Repositories
{
    public class Repository301Cases : IRepository301Cases
    {
        #region Properties

        private readonly ConfigManager _configManager;
        private readonly IRepository_v301Case _repositoryV301;
        private readonly IRepositoryHealthInsurance _repositoryHealthInsurance;
        #endregion

        #region Fields

        /// <summary>
        /// Null when ConfigManager had no active connection at construction; LoadCases uses it
        /// directly, so GetCases relies on a configured connection.
        /// </summary>
        private readonly IXROVOAppDbContext? _dbContext;
        #endregion


        #region Constructors

        public Repository301Cases(IServiceScopeFactory scopeFactory, ConfigManager configManager)
        {            
            _configManager = configManager;

            // The scope is not disposed here, so the services resolved from it stay alive for the
            // lifetime of this repository.
            var scope = scopeFactory.CreateScope();
            _repositoryV301 = scope.ServiceProvider.GetRequiredService<IRepository_v301Case>();
            _repositoryHealthInsurance = scope.ServiceProvider.GetRequiredService<IRepositoryHealthInsurance>();

            // Runs before InitializeDatabaseConnection, which checks ActualConnection, so that
            // check sees the values read from the file.
            configManager.ReadConfigFile();

            _dbContext = InitializeDatabaseConnection(scope);
        }

        #endregion

        #region Methods

        public async Task<IQueryable<Case301>> GetCases()
        {

            List<Case301> results = new List<Case301>();
 
           

            await foreach (var row in this.LoadCases())
            {
                results.Add(row);
            }

            // Any further LINQ on this queryable runs in memory over the collected list, not
            // against the database.
            return results.AsQueryable();
        }
          
        private async IAsyncEnumerable<Case301> LoadCases()
        {
            // All case numbers are loaded first, then each case is handled with its own queries,
            // so round trips grow with cases times complaints.
            var caseNOs = await _dbContext.Faelle.Select(_ => _.Fallnr).ToListAsync().ConfigureAwait(false);

            foreach (var caseNo in caseNOs)
            {

                // Looked up by connection name and case number; hospCase is used below without a
                // null test, so the loop relies on a view row existing for every case in Faelle.
                Torrador.IXROVO.Database.Views.v301Case? hospCase = _repositoryV301.Cases(_configManager.ActualConnectionName, caseNo);

                // Only complaints imported with source "301" for this case count; a case with none
                // yields no records.
                var complaints = await _dbContext.tEvraraCase.Where(_ => _.CaseIDImport == caseNo && _.SourceImport == "301").Select(_ => new { _.ComplaintID, _.Complaint.FinishedOn, _.SourceImport, _.IKHealthInsurance }).ToListAsync().ConfigureAwait(false);

                foreach (var complaint in complaints)
                {
                    List<string>? invoicesToIgnore = null;

                    // The earliest invoice of type "02" or "52" by ReDatum supplies InvoiceDate,
                    // which stays null when there is none.
                    Rechnungen? rechnungsKorrektur = await _dbContext.Rechnungen.Where(_ => _.FallNr == caseNo && ((_.ReArt == "02") || (_.ReArt == "52"))).OrderBy(_ => _.ReDatum).FirstOrDefaultAsync().ConfigureAwait(false);
                    TransferHistorie? TransferHistorie = await _dbContext.TransferHistorie.FirstOrDefaultAsync(_ => _.FallNr == caseNo).ConfigureAwait(false);
                    
                    // The insurer IK comes from the complaint when non-empty, else from the
                    // transfer history's ZielIK, else the empty string.
                    string? iKHealthInsurance = !String.IsNullOrEmpty(complaint.IKHealthInsurance) ? complaint.IKHealthInsurance : TransferHistorie != null ? TransferHistorie.ZielIK : string.Empty;

                    HealthInsurance? healthIncurancy = _repositoryHealthInsurance.HealthInsurances(_configManager.ActualConnectionName, iKHealthInsurance);
                    
                    var drg = String.Empty;
                    // The PEPP billing area takes the PEPP code; otherwise the DRG is used,
                    // falling back to a fee number from Entgelte when the DRG is empty.
                    if (hospCase.Entgeltbereich.Equals("PEPP", StringComparison.InvariantCultureIgnoreCase))
                    {
                        drg = hospCase.PEPP;
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(hospCase.DRG))
                        {
                            drg = hospCase.DRG;
                        }
                        else
                        {
                            // Collects the invoice numbers, with "st" removed, that occur on more
                            // than one fee row. For example, rows "R1" and "R1st" share the key
                            // "R1", so R1 is excluded below, while a lone "R2" is kept.
                            invoicesToIgnore = await _dbContext.Entgelte.Where(_ => _.Fallnr == caseNo).GroupBy(_ => _.RechnungsNr.Replace("st", "")).Where(_ => _.Count() > 1).Select(_ => _.Key).ToListAsync().ConfigureAwait(false);

                            // Takes the first fee row whose invoice number has no "st" and is not
                            // one of those keys; its EntgeltNr becomes drg, or null when no row
                            // qualifies.
                            var entgeltGroup = await _dbContext.Entgelte.Where(_ => _.Fallnr == caseNo && !_.RechnungsNr.Contains("st") && invoicesToIgnore.All(i => i != _.RechnungsNr)).FirstOrDefaultAsync();

                            drg = entgeltGroup?.EntgeltNr;
                        }
                    }



                    Case301? result = new Case301
                    {
                        CaseIDImport = hospCase.CaseIDImport,
                        IKHospital = hospCase.IKHospital,
                        SourceImport = complaint.SourceImport,
                        ImportDate = hospCase.ImportDate,
                        IKHealthInsurance = iKHealthInsurance,
                        HealthInsuranceName = healthIncurancy != null? healthIncurancy.Name : string.Empty,
                        CaseIDHospital = hospCase.CaseIDHospital,
                        Entgeltbereich = hospCase.Entgeltbereich,
                        Sex = hospCase.Sex,
                        FirstName = hospCase.FirstName,
                        LastName = hospCase.LastName,
                        DateOfBirth = hospCase.DateOfBirth,
                        AdmDate = hospCase.AdmDate,
                        SepDate = hospCase.SepDate,
                        AdmMode = hospCase.AdmMode,
                        Entry = hospCase.Entry,
                        SepMode = hospCase.SepMode,
                        DRG = drg,
                        IsCanceled = hospCase.IsCanceled,
                        SumFee = hospCase.SumFee,
                        VersichNr = hospCase.VersichNr,
                        ComplaintId = complaint.ComplaintID,
                        IsInComplaint = complaint.ComplaintID > 0,
                        IsComplaintFinished = complaint.FinishedOn.HasValue,
                        FinishedOn = complaint.FinishedOn,
                        AdmDept = hospCase.AdmDept,
                        Debitors = hospCase.Debitors,
                        PEPP = hospCase.PEPP,
                        InvoiceDate = rechnungsKorrektur?.ReDatum,
                    };

                    yield return result;
                }
            }
        }

        /// <summary>
        /// Returns null when there is no active connection; otherwise the scoped context gets a
        /// connection string built from the active connection settings.
        /// </summary>
        private IXROVOAppDbContext? InitializeDatabaseConnection(IServiceScope scope)
        {
            if (_configManager.ActualConnection == null)
            {
                return null;
            }

            var dbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
            dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(_configManager.ActualConnection);
            return dbContext;
        }

        #endregion
    }
}
