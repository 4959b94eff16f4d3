/*
 * Serves KAIN/INKA messages per tenant and case from short-lived in-memory caches, building each
 * list on a cache miss with a database query. The constructor reads the configuration, creates one
 * cache per configured connection name and can preload every case of every tenant in parallel.
 * Messages is the entry point: it finds the tenant's cache, can evict the case first, and on a
 * miss calls LoadMessages. LoadMessages joins message headers with 301-sourced cases, complaints
 * and internal departments in a tenant-specific context, then adds details from the 301-case and
 * health-insurance repositories.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Common.Helper;
using CacheManager.Core;
using Torrador.IXROVO.Database.Views;

namespace Torrador.IXROVO.Database.Repositories
{
    public class RepositoryKAIN_INKA : IRepositoryKAIN_INKA
    {
        private readonly ConfigManager _configManager;
        private readonly IRepositoryHealthInsurance _repositoryHealthInsurance;
        private readonly IRepository_v301Case _repository301Cases;

        private readonly IServiceScopeFactory _scopeFactory;
        /// <summary>
        /// Filled only in the constructor, so a tenant name added to the configuration later has no
        /// cache, and Messages returns an empty list for it.
        /// </summary>
        private readonly IDictionary<string, ICacheManager<IList<KAIN_INKA_Message>>> _tenantCacheManagers;

        public RepositoryKAIN_INKA(IServiceScopeFactory scopeFactory, IRepositoryHealthInsurance repositoryHealthInsurance, IRepository_v301Case repository301Cases, ConfigManager configManager, bool preload, ILogger<RepositoryKAIN_INKA> logger)
        {
            _scopeFactory = scopeFactory;
            _repositoryHealthInsurance = repositoryHealthInsurance;
            _configManager = configManager;
            _repository301Cases = repository301Cases;
            _tenantCacheManagers = new Dictionary<string, ICacheManager<IList<KAIN_INKA_Message>>>();

            // Runs before GetConnectionsLst so that the connection names used for the caches and
            // the preload come from the file just read.
            configManager.ReadConfigFile();

            foreach (var name in configManager.GetConnectionsLst().Select(a => a.Name))
            {
                // Dictionary.Add throws if two configured connections share a name.
                _tenantCacheManagers.Add(name, CacheFactory.Build<IList<KAIN_INKA_Message>>(p =>
                {
                    // Absolute expiration drops an entry one minute after it was added, however
                    // often it is read, so preloaded lists also age out a minute after loading.
                    p.WithMicrosoftMemoryCacheHandle().WithExpiration(ExpirationMode.Absolute, TimeSpan.FromMinutes(1));
                }));
            }

            // Without preload, the caches start empty and fill one case at a time as Messages is
            // called.
            if (!preload)
            {
                return;
            }

            logger.LogTrace("=====================================================");
            logger.LogTrace("Starting to load repository for KAIN/INKA messages...");
            var sw = new Stopwatch();
            sw.Start();

            // Outer loop per tenant, inner loop per case. Each tenant gets its own scope, and
            // ToList materializes the case ids before the inner loop, so that scope's context is
            // not queried concurrently. Each Messages call opens a separate scope inside
            // LoadMessages.
            Parallel.ForEach(configManager.GetConnectionsLst().Select(a => a.Name), con =>
            {
                using (IServiceScope scope = scopeFactory.CreateScope())
                {
                    var caseIds = InitializeDatabaseConnection(scope, con).Faelle.Select(a => a.Fallnr).ToList();

                    Parallel.ForEach(caseIds, caseId =>
                    {
                        // forceRefresh is false, so a case already in the cache is not loaded
                        // again.
                        Messages(con, caseId, false);
                    });
                }
            });

            logger.LogTrace($"Loading took: {TimeSpan.FromMilliseconds(sw.ElapsedMilliseconds)}");
            logger.LogTrace("Finished to load repository for KAIN/INKA messages...");
            logger.LogTrace("=====================================================");
        }
        /// <summary>
        /// Returns a new empty list when the tenant is unknown, the case has no messages, or no
        /// cache item could be obtained. Callers never receive null.
        /// </summary>
        public IList<KAIN_INKA_Message> Messages(string dbTenant, int caseId, bool forceRefresh)
        {
            if (!_tenantCacheManagers.TryGetValue(dbTenant, out ICacheManager<IList<KAIN_INKA_Message>> cacheMgr))
            {
                return new List<KAIN_INKA_Message>();
            }

            if (forceRefresh)
            {
                // Cache keys are the case id as a decimal string, so case 4711 is stored under
                // "4711".
                cacheMgr.Remove(caseId.ToString());
            }

            if (!cacheMgr.TryGetOrAdd(caseId.ToString(),
                                      _ =>
                                      {
                                          // The left joins can produce several rows for one
                                          // header, for example two matching 301 cases for one
                                          // Fallnr. DistinctByKey keeps one message per NachrNr.
                                          var result = LoadMessages(dbTenant, caseId).DistinctByKey(m => m.NachrNr).ToList();

                                          // An empty result yields null, so no entry is stored. A
                                          // case without messages is therefore queried again on
                                          // every call.
                                          return result.Any()
                                              ? new CacheItem<IList<KAIN_INKA_Message>>(caseId.ToString(), result)
                                              : null;
                                      },
                                      out CacheItem<IList<KAIN_INKA_Message>> item))
            {
                return new List<KAIN_INKA_Message>();
            }

            return item?.Value ?? new List<KAIN_INKA_Message>();
        }

        /// <summary>
        /// Returns null when the tenant has no connection entry. The context belongs to the given
        /// scope and is valid only while that scope lives. Its connection string must be set before
        /// any query runs.
        /// </summary>
        private IXROVOAppDbContext InitializeDatabaseConnection(IServiceScope scope, string dbTenant)
        {
            Connection db = _configManager.GetConnection(dbTenant);

            if (db == null)
            {
                return null;
            }

            var dbContext = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
            dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(db);
            return dbContext;
        }
        /// <summary>
        /// Iterator method: the scope and context stay open until enumeration ends. Messages
        /// completes the enumeration with ToList inside the cache factory.
        /// </summary>
        private IEnumerable<KAIN_INKA_Message> LoadMessages(string dbTenant, int caseId)
        {
            using (IServiceScope scope = _scopeFactory.CreateScope())
            {
                IXROVOAppDbContext dbContext = InitializeDatabaseConnection(scope, dbTenant);

                if (dbContext == null)
                {
                    yield break;
                }

                // Left-joins each header to cases whose CaseIDImport matches Fallnr and whose
                // SourceImport is "301", treating a null CaseIDImport as 0. It then left-joins
                // complaints by ComplaintID and internal departments by InternalDepartmentID, also
                // mapping null to 0. Distinct removes repeated tuples, and the final Where keeps
                // only the requested case.
                foreach (var kopf in dbContext.KAIN_INKA_Kopf.GroupJoin(dbContext.tEvraraCase, key => key.Fallnr, @_ => @_.CaseIDImport.GetValueOrDefault(), (kopf, cse) => new { kopf, cse })
                                           .SelectMany(@_ => @_.cse.Where(@x => @x.SourceImport == "301").DefaultIfEmpty(), (@_, cse) => new { @_.kopf, cse })
                                           .GroupJoin(dbContext.tEvraraComplaint, @_ => @_.cse.ComplaintID, @_ => @_.ComplaintID, (kopf_cse, complaint) => new { kopf_cse.kopf, kopf_cse.cse, complaint })
                                           .SelectMany(@_ => @_.complaint.DefaultIfEmpty(), (kopf_cse, complaint) => new { kopf_cse.kopf, kopf_cse.cse, complaint })
                                           .GroupJoin(dbContext.tEvraraInternalDepartment, @_ => @_.complaint.InternalDepartmentID.GetValueOrDefault(), @_ => @_.InternalDepartmentID, (kopf_cse_complaint, intDepart) => new { kopf_cse_complaint.kopf, kopf_cse_complaint.cse, kopf_cse_complaint.complaint, intDepart })
                                           .SelectMany(@_ => @_.intDepart.DefaultIfEmpty(), (kopf_cse_complaint, intDepart) => new { kopf_cse_complaint.kopf, kopf_cse_complaint.cse, kopf_cse_complaint.complaint, intDepart })
                                           .Distinct()
                                           .Where(@_ => @_.kopf.Fallnr == caseId))
                {
                    // Import fields such as IKHospital and ImportDate come from the 301-case
                    // repository, not from the joined case row.
                    v301Case caseImport = _repository301Cases.Cases(dbTenant, kopf.kopf.Fallnr);

                    HealthInsurance hi = null;

                    // The insurer is looked up only when a case was joined and it has an IK
                    // number. Otherwise HealthInsuranceName falls back to an empty string.
                    if (!string.IsNullOrEmpty(kopf.cse?.IKHealthInsurance))
                    {
                        hi = _repositoryHealthInsurance.HealthInsurances(dbTenant, kopf.cse.IKHealthInsurance);
                    }

                    // When no case or complaint matched, the fields taken from them are null,
                    // numeric fields become 0 and IsCanceled becomes false. IsComplaintFinished is
                    // true only when a complaint exists and has FinishedOn set. Debitors runs a
                    // further query per row while the context is still open, joining the invoice
                    // DebNr values with ", ", for example "D1, D2".
                    yield return new KAIN_INKA_Message
                    {
                        NachrNr = kopf.kopf.NachrNr,
                        FallNr = kopf.kopf.Fallnr,
                        Status = kopf.kopf.Status,
                        MsgState = (INKAMsgState?) kopf.kopf.MsgState,
                        NachrTyp = kopf.kopf.NachrTyp,
                        CaseIDImport = caseImport?.CaseIDImport ?? 0,
                        IKHospital = caseImport?.IKHospital,
                        SourceImport = "301",
                        ImportDate = caseImport?.ImportDate,
                        ErstellDat = kopf.kopf.ErstellDat,
                        IKHealthInsurance = kopf.cse?.IKHealthInsurance,
                        CaseIDHospital = caseImport?.CaseIDHospital,
                        Entgeltbereich = caseImport?.Entgeltbereich,
                        Sex = kopf.cse?.Sex,
                        FirstName = kopf.cse?.FirstName,
                        LastName = kopf.cse?.LastName,
                        DateOfBirth = kopf.cse?.DateOfBirth,
                        AdmDate = kopf.cse?.AdmDate,
                        SepDate = kopf.cse?.SepDate,
                        AdmMode = kopf.cse?.AdmMode,
                        Entry = kopf.cse?.Entry,
                        SepMode = kopf.cse?.SepMode,
                        DRG = kopf.cse?.DRG,
                        IsCanceled = kopf.cse?.IsCanceled ?? false,
                        SumFee = kopf.cse?.SumFee ?? 0,
                        VersichNr = kopf.cse?.VersichNr,
                        ComplaintID = kopf.complaint?.ComplaintID ?? 0,
                        IsInComplaint = kopf.complaint != null,
                        IsComplaintFinished = (kopf.complaint != null) && kopf.complaint.FinishedOn != null,
                        FinishedOn = kopf.complaint?.FinishedOn,
                        AdmDept = kopf.cse?.AdmDept,
                        Debitors = string.Join(", ", dbContext.Rechnungen.Where(@_ => @_.FallNr == kopf.kopf.Fallnr).Select(@_ => @_.DebNr)),
                        InternalDepartment = kopf.intDepart?.InternalDeptCode,
                        HealthInsuranceName = hi?.Name ?? string.Empty,
                    };
                }
            }
        }
    }
}
