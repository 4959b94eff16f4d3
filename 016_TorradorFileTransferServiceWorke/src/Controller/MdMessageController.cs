/*
 * Takes MD messages over HTTP POST and routes them by message type: MBEG and INKA are read from
 * the request's Data dictionary, checked, built through MessageHelper301 and then handed to the
 * matching queue manager. The tenant's SAP setting picks the target: no SAP config or Standalone
 * mode queues a local file export, while OnPremise mode queues delivery to the SAP endpoint. For
 * MBEG, the action first checks the hospital's license and stores a new row with MbegMessageToDb,
 * whose message number becomes the id of the built message; INKA uses a message number the caller
 * sends. Failures come back as a response object with success false and a text, not as exceptions.
 * GetMbegDocument reads the stored MBEG and ANFM rows of a hospital case and streams them as
 * Document objects, with editor and reader names filled in.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Request.MdMessage;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Api.Models.Response.MdMessage;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Templates;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Utils;
using Serilog.Context;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
	/// <summary>
	/// API Controller for MD-Nachricht related requests.
	/// </summary>
	[Area("API")]
	[Route("api/[controller]")]
	public class MdMessageController : BaseController
	{
	    #region Properties
	    /// <summary>
	    /// Set once in the constructor and never reassigned; each queue manager takes a built
	    /// message and queues it for local export or for SAP delivery.
	    /// </summary>
	    private IInkaQueueManager InkaQueueManager { get; }
	    private IMbegQueueManager MbegQueueManager { get; }
	    /// <summary>
	    /// Used only by the MBEG branch, to check whether the hospital's IK may send MBEG messages
	    /// at all.
	    /// </summary>
	    private IMdmCampusLicenseService MdmCampusLicenseService { get; }
	    #endregion

	    /// <summary>
		/// C'tor
		/// </summary>
		/// <param name="database">IXROVO Database Context <see cref="IXROVOAppDbContext"/>.</param>
		/// <param name="configuration">Global configuration reference.</param>
		/// <param name="serviceProvider">Service provider.</param>
		/// <param name="configManager">Evrara configuration manager</param>
		/// <param name="logger">Logger instance reference.</param>
		/// <param name="inkaQueueManager">INKA queue manager instance reference.</param>
		/// <param name="mbegQueueManager">MBEG queue manager instance reference.</param>
		/// <param name="mdmCampusLicenseService">MDM-Campus license service instance reference.</param>
		public MdMessageController(IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager, IServiceProvider serviceProvider, IInkaQueueManager inkaQueueManager, IMbegQueueManager mbegQueueManager, IMdmCampusLicenseService mdmCampusLicenseService, ILogger<MdMessageController> logger) : base(serviceProvider, database, configuration, configManager, logger)
		{
            // The base constructor keeps the database, configuration and logger used below; only
            // the three message-specific services are stored here.
            InkaQueueManager = inkaQueueManager;
            MbegQueueManager = mbegQueueManager;
            MdmCampusLicenseService = mdmCampusLicenseService;
		}

        /// <summary>
        /// Action for "SendMDMessage" - sending MD-Messages to Elveria.
        /// </summary>
        /// <param name="request">Send MD-Message request <see cref="SendMDMessageRequest"/>.</param>
        /// <response code="200">Returns the SendMdMessageResponse object containing the response code and information.</response>
        /// <response code="400">The request was invalid.</response>
        /// <response code="500">An unknown error occurred.</response>
        [HttpPost("SendMDMessage")]
        [ResponseCache(Duration = 120, Location = ResponseCacheLocation.Any)]
        public async Task<SendMdMessageResponse> SendMdMessage([FromBody] SendMDMessageRequest request)
        {
            // Adds an Instance property made of the controller type name and tenant to every log
            // entry written inside this action; the using var removes it when the method returns.
            using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
            try
            {
                #region Validation
                // Every branch below reads Database and DbTenant, so the action stops here with a
                // user-facing text when this call reports false.
                if (!InitializeDatabaseConnection())
                {
                    return new SendMdMessageResponse(false, "Ungültiger Datenbankmandant! Bitte Beanstandung erneut öffnen oder PELDERIO MD-Management neustarten!");
                }

                // Only "MBEG" and "INKA" are handled; any other value, null included, falls
                // through to the default section.
                switch (request.MessageType)
                {
                    #region MBEG
                    case "MBEG":
                        // TryGetValue leaves each variable null when its key is missing; the
                        // ThrowIfNull calls below turn a missing key into an exception, which the
                        // outer catch turns into a failed response.
                        request.Data.TryGetValue("TXT", out var txt);
                        request.Data.TryGetValue("CaseIDHospital", out var caseIdHospital);
                        request.Data.TryGetValue("ComplaintID", out var complaintId);
                        request.Data.TryGetValue("IkHospital", out var ikHospital);
                        request.Data.TryGetValue("HealthInsuranceId", out var healthInsuranceIdString);

                        // check if a valid health insurance id was provided
                        if(!int.TryParse(healthInsuranceIdString, out var healthInsurance))
                        {
                            // int.TryParse fails on a missing key (null) and on text such as
                            // "12a", so both end here; the Serilog call gets an empty string in
                            // place of null.
                            Logger.LogCritical("Unable to process MBEG message. Invalid health insurance id transmitted! Value: {HealthInsuranceId}", healthInsuranceIdString);
                            MDMSeriLog.Instance.Fatal("Unable to process MBEG message. Invalid health insurance id transmitted! Value: {HealthInsuranceId}", healthInsuranceIdString ?? string.Empty);
                            return new SendMdMessageResponse(false, "Die MBEG-Nachricht kann nicht verarbeitet werden. Ungültige Krankenkassen-ID! (" + healthInsuranceIdString + ")");
                        }

                        // These run only after the health insurance id has parsed, so a bad id is
                        // reported before a missing field.
                        ArgumentNullException.ThrowIfNull(txt, nameof(txt));
                        ArgumentNullException.ThrowIfNull(caseIdHospital, nameof(caseIdHospital));
                        ArgumentNullException.ThrowIfNull(complaintId, nameof(complaintId));
                        ArgumentNullException.ThrowIfNull(ikHospital, nameof(ikHospital));

                        #region Check MBEG License

                        // The license is checked per hospital IK before anything is stored, so an
                        // unlicensed request leaves no database row.
                        var isMbegLicensed = await MdmCampusLicenseService
                            .IsMbegLicensed(ikHospital)
                            .ConfigureAwait(false);
                        if (!isMbegLicensed)
                        {
                            return new SendMdMessageResponse(false, $"Das Versenden von MBEG-Nachrichten ist für das Krankenhaus-IK ({ikHospital}) nicht lizensiert!");
                        }

                        #endregion

                        // store mbeg message
                        var messageId = -1;
                        try
                        {
                            // The number returned by the database insert becomes the message id; a
                            // -1 (no matching case) is not rejected here and goes on to
                            // BuildMbegMessage unchanged.
                            messageId = await MbegMessageToDb(caseIdHospital, healthInsurance, complaintId, txt, request.BearbeiterID, Database, Logger)
                                .ConfigureAwait(false);

                        }
                        catch (Exception ex)
                        {
                            // MbegMessageToDb logs and rethrows; catching here reports storage
                            // errors with their own text, not through the outer catch.
                            return new SendMdMessageResponse(false, $"Es ist ein Fehler beim Speichern der MBEG-Nachricht aufgetreten!\r\nFehlermeldung: {ex.Message}");
                        }

                        Logger.LogTrace("MBEG Message ID: {MessageId}", messageId);
                        MDMSeriLog.Instance.Debug("[MDM] MBEG Message ID: {0}", messageId);
                        // Returns the built message and its file name; the file name is used only
                        // on the local export path.
                        var (mbeg, messageFile) = await MessageHelper301
                            .BuildMbegMessage(messageId, healthInsurance, caseIdHospital, complaintId, txt, Database, Logger)
                            .ConfigureAwait(false);
                        // check if the message could be built
                        if (null == mbeg)
                        {
                            Logger.LogCritical("Unable to process MBEG message. Invalid message no transmitted! Value: {MessageNo}", messageId);
                            MDMSeriLog.Instance.Fatal("Unable to process MBEG message. Invalid message no transmitted! Value: {MessageNo}", messageId);
                            return new SendMdMessageResponse(false, "Die MBEG-Nachricht kann nicht verarbeitet werden. Ungültige Nachrichten-Nr!");
                        }

                        // The tenant config is looked up per request; with no config for DbTenant,
                        // the message is not queued.
                        var tenantGlbConfig = Configuration.GetGlobalTenantConfig(DbTenant, Logger);
                        // check the tenant mode if it's null or mode is standalone, use manual generation otherwise send message to SAP
                        if (tenantGlbConfig == null)
                        {
                            Logger.LogCritical("Unable to process MBEG message. Invalid tenant! Value: {Tenant}", DbTenant);
                            MDMSeriLog.Instance.Fatal("Unable to process MBEG message. Invalid tenant! Value: {Tenant}", DbTenant);
                            return new SendMdMessageResponse(false, "Die MBEG-Nachricht kann nicht verarbeitet werden. Ungültiger Mandant!");
                        }
                        Logger.LogTrace("MBEG Message File: {MessageId}", messageFile);
                        MDMSeriLog.Instance.Debug("[MDM] MBEG Message File: {0}", messageFile);
                        // A missing SapConfig or Standalone mode means local export; OnPremise
                        // goes to SAP below, and any other mode reaches the break and the generic
                        // failure at the end.
                        if (tenantGlbConfig.SapConfig == null || tenantGlbConfig.SapConfig.Mode == SapMode.Standalone)
                        {
                            // local export
                            var outFolder = Configuration.GetGlobalTenantConfig(DbTenant, Logger)?.ImportService301?.Send;
                            // The out folder is taken from the tenant's ImportService301 Send
                            // setting; null or empty ends the request, since the export needs a
                            // target folder.
                            if (string.IsNullOrEmpty(outFolder))
                            {
                                return new SendMdMessageResponse(false, "Der Ausgangsordner für die Nachrichten konnte nicht gefunden werden!");
                            }

                            // For local export the SAP endpoint, tenant, institution, user name
                            // and password are all passed as null, and the out folder and file
                            // name are supplied instead.
                            var enqueued = await MbegQueueManager.EnqueueMessage(DbTenant, null, null, null, null, null, mbeg, messageId, request.BearbeiterID, outFolder, messageFile).ConfigureAwait(false);
                            return new SendMdMessageResponse(enqueued.success, enqueued.message);
                        }

                        // send to SAP
                        if (tenantGlbConfig.SapConfig is { Mode: SapMode.OnPremise })
                        {
                            // The SAP path uses the MBEG endpoint URL and SAP credentials from the
                            // tenant config and passes no out folder or file name.
                            var enqueued = await MbegQueueManager.EnqueueMessage(DbTenant, 
                                                                                 tenantGlbConfig.SapConfig.MbegEndpointUrl, 
                                                                                 tenantGlbConfig.SapConfig.Tenant, 
                                                                                 tenantGlbConfig.SapConfig.Institution, 
                                                                                 tenantGlbConfig.SapConfig.Username, 
                                                                                 tenantGlbConfig.SapConfig.Password, 
                                                                                 mbeg, 
                                                                                 messageId, 
                                                                                 request.BearbeiterID).ConfigureAwait(false);
                            return new SendMdMessageResponse(enqueued.success, enqueued.message);
                        }

                        // Reached only when SapConfig has a mode that is neither Standalone nor
                        // OnPremise; control then leaves the switch and hits the generic failure
                        // return.
                        break;

                    #endregion

                    #region INKA
                    case "INKA":
                        // INKA messages are not stored here; the caller sends an existing message
                        // number. messageId and tenantGlbConfig are declared in the MBEG section
                        // and reused, since all switch sections share one scope.
                        request.Data.TryGetValue("NachrNr", out var messageNo);
                        request.Data.TryGetValue("HealthInsuranceId", out var healthInsuranceId);

                        // check if a valid message no was transmitted
                        if (!int.TryParse(messageNo, out messageId))
                        {
                            // Same parse rule as for MBEG: a missing or non-numeric NachrNr ends
                            // the request before anything is built.
                            Logger.LogCritical("Unable to process INKA message. Invalid message no transmitted! Value: {MessageNo}", messageNo);
                            MDMSeriLog.Instance.Fatal("Unable to process INKA message. Invalid message no transmitted! Value: {MessageNo}", messageNo ?? string.Empty);
                            return new SendMdMessageResponse(false, "Die INKA-Nachricht kann nicht verarbeitet werden. Ungültige Nachrichten-Nr! (" + messageNo + ")");
                        }

                        // check if a valid health insurance id was provided
                        if (!int.TryParse(healthInsuranceId, out var hiId))
                        {
                            // A health insurance id that is missing or not numeric stops the INKA
                            // path before the message is built.
                            Logger.LogCritical("Unable to process INKA message. Invalid health insurance id transmitted! Value: {HealthInsuranceId}", healthInsuranceId);
                            MDMSeriLog.Instance.Fatal("Unable to process INKA message. Invalid health insurance id transmitted! Value: {HealthInsuranceId}", healthInsuranceId ?? string.Empty);
                            return new SendMdMessageResponse(false, "Die INKA-Nachricht kann nicht verarbeitet werden. Ungültige Krankenkassen-ID! (" + healthInsuranceId + ")");
                        }

                        // build inka message file
                        var (inka, inkaMessageFile) = await MessageHelper301.BuildInkaMessage(messageId, hiId, Database, Logger)
                                                                .ConfigureAwait(false);
                        // check if the message could be built
                        if (null == inka)
                        {
                            // A null message from the builder is reported as an invalid message
                            // number, the only input the builder gets besides the health insurance
                            // id.
                            Logger.LogCritical("Unable to process INKA message. Invalid message no transmitted! Value: {MessageNo}", messageId);
                            MDMSeriLog.Instance.Fatal("Unable to process INKA message. Invalid message no transmitted! Value: {MessageNo}", messageId);
                            return new SendMdMessageResponse(false, $"Die INKA-Nachricht kann nicht verarbeitet werden. Ungültige Nachrichten-Nr! ({messageId})");
                        }

                        // Looked up again for the INKA path; the MBEG assignment above never runs
                        // when this section is taken.
                        tenantGlbConfig = Configuration.GetGlobalTenantConfig(DbTenant, Logger);
                        if (tenantGlbConfig == null)
                        {
                            Logger.LogCritical("Unable to process INKA message. Invalid tenant! Value: {Tenant}", DbTenant);
                            MDMSeriLog.Instance.Fatal("Unable to process INKA message. Invalid tenant! Value: {Tenant}", DbTenant);
                            return new SendMdMessageResponse(false, "Die INKA-Nachricht kann nicht verarbeitet werden. Ungültiger Mandant! (" + DbTenant + ")");
                        }

                        // Same routing as for MBEG: no SapConfig or Standalone means local export,
                        // OnPremise means SAP.
                        if (tenantGlbConfig.SapConfig == null ||
                            tenantGlbConfig.SapConfig.Mode == SapMode.Standalone)
                        {
                            // local export
                            var outFolder = Configuration.GetGlobalTenantConfig(DbTenant, Logger)?.ImportService301?.Send;
                            if (string.IsNullOrEmpty(outFolder))
                            {
                                return new SendMdMessageResponse(false, "Der Ausgangsordner für die Nachrichten konnte nicht gefunden werden!");
                            }

                            // The INKA queue manager's local-export overload also takes the
                            // logger, unlike the MBEG call.
                            var enqueued = await InkaQueueManager.EnqueueMessage(DbTenant, null, null, null, null, null, inka, messageId, request.BearbeiterID, outFolder, inkaMessageFile, Logger).ConfigureAwait(false);
                            return new SendMdMessageResponse(enqueued.success, enqueued.message);
                        }

                        // send to SAP
                        if (tenantGlbConfig.SapConfig is { Mode: SapMode.OnPremise })
                        {
                            // Same as the MBEG SAP path, but with the INKA endpoint URL.
                            var enqueued = await InkaQueueManager.EnqueueMessage(DbTenant, 
                                                                                 tenantGlbConfig.SapConfig.InkaEndpointUrl, 
                                                                                 tenantGlbConfig.SapConfig.Tenant, 
                                                                                 tenantGlbConfig.SapConfig.Institution, 
                                                                                 tenantGlbConfig.SapConfig.Username, 
                                                                                 tenantGlbConfig.SapConfig.Password, 
                                                                                 inka, 
                                                                                 messageId, 
                                                                                 request.BearbeiterID).ConfigureAwait(false);
                            return new SendMdMessageResponse(enqueued.success, enqueued.message);
                        }

                        // Like the MBEG break, reached only for an unhandled SAP mode, which ends
                        // in the generic failure return.
                        break;
                    #endregion

                    default:
                        // Unknown or null message types are refused without touching the database
                        // or any queue.
                        return new SendMdMessageResponse(false, "Unknown message type!");
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Catches everything not handled above, such as ThrowIfNull failures, builder
                // errors and queue errors; the exception text is appended after a CRLF for the
                // caller.
                Logger.LogError(ex, "An error occurred during SendMDMessage()");
                return new SendMdMessageResponse(false, "An error occurred during SendMDMessage()" + "\r\nMessage: " + ex.Message);
            }

            // Reached only through the two break statements, that is, when a tenant's SAP mode
            // matched neither route.
            return new SendMdMessageResponse(false, "Generic method return reached. Action failed!");
        }

        /// <summary>
        /// Store MBEG messages in the local database.
        /// </summary>
        /// <param name="caseIdHospital">hospital case id.</param>
        /// <param name="healthInsuranceId">healthInsuranceId id.</param>
        /// <param name="complaintId">complaint id.</param>
        /// <param name="txt">mbeg comment.</param>
        /// <param name="userId">current user id.</param>
        /// <param name="db">IXROVO database connector.</param>
        /// <param name="logger">Instance logger implementation.</param>
        /// <returns>the message number of the stored MBEG message, or -1 if no matching case was found.</returns>
		public static async Task<int> MbegMessageToDb(string caseIdHospital, int healthInsuranceId, string complaintId, string txt, int userId, IXROVOAppDbContext db, ILogger logger)
        {
            // -1 tells the caller that no matching case with an import case number exists; nothing
            // is written in that case.
            int noMessageId = -1;

            try
            {
                // The DbSet properties are checked up front, so a context without these tables
                // fails with a clear ArgumentNullException.
                ArgumentNullException.ThrowIfNull(db.tEvraraCase);
                // ComplaintID is turned into text so it can be compared with the string from the
                // request, so complaintId "42" matches a stored 42.
                var newCase = await db.tEvraraCase.FirstOrDefaultAsync(c => c.CaseIDHospital == caseIdHospital &&
                                                                         c.ComplaintID.ToString() == complaintId)
                                              .ConfigureAwait(false);
                var case301 = newCase;
                // A missing case and a case without CaseIDImport are treated alike: no row is
                // written and -1 is returned.
                if (case301?.CaseIDImport == null)
                {
                    return noMessageId;
                }

                // Running number within the case; stays 1 when the case has no earlier MBEG
                // message.
                var lfdNr = 1;

                ArgumentNullException.ThrowIfNull(db.tEvraraAnfmMbeg);
                ArgumentNullException.ThrowIfNull(db.tEvraraHealthInsurance);
                // All earlier MBEG rows of the import case are loaded, and the last one in the
                // query result is taken as the latest.
                var mbegMessages = await db.tEvraraAnfmMbeg.Where(m => m.NachrTyp == "MBEG" && m.FallNr == case301.CaseIDImport)
                                           .ToListAsync()
                                           .ConfigureAwait(false);
                var lastNachr = mbegMessages.Count >= 1 ? mbegMessages.LastOrDefault() : null;
                // Example: a last LfdNrGfall of "03" parses to 3 and gives 4. If parsing fails,
                // TryParse sets lfdNr to 0, so the increment gives 1.
                if (null != lastNachr && !string.IsNullOrEmpty(lastNachr.LfdNrGfall))
                {
                    int.TryParse(lastNachr.LfdNrGfall, out lfdNr);
                    lfdNr++;
                }

                // A missing health insurance row is not checked here; the ThrowIfNull on
                // healthInsurance?.IK below throws for it and for a row without IK.
                var healthInsurance = await db.tEvraraHealthInsurance.FirstOrDefaultAsync(h => h.HealthInsuranceID == healthInsuranceId)
                                              .ConfigureAwait(false);

                // Patient name, sex and birth date must be present on the case; a missing one
                // throws, and the catch below logs and rethrows.
                ArgumentNullException.ThrowIfNull(case301.LastName);
                ArgumentNullException.ThrowIfNull(case301.FirstName);
                ArgumentNullException.ThrowIfNull(case301.Sex);
                ArgumentNullException.ThrowIfNull(case301.DateOfBirth);
                ArgumentNullException.ThrowIfNull(healthInsurance?.IK);
                // LfdNrGfall is padded to two digits: 4 becomes "04", 12 stays "12", and 100 stays
                // "100". The address fields are stored as empty strings.
                var mbeg = new tEvraraAnfmMbeg
                {
                    NachrTyp = "MBEG",
                    FallNr = case301.CaseIDImport ?? 0,
                    LfdNrGfall = lfdNr.ToString().PadLeft(2, '0'),
                    Nachname = case301.LastName,
                    Vorname = case301.FirstName,
                    Geschlecht = case301.Sex,
                    GeburtDat = case301.DateOfBirth ?? default(DateTime),
                    Strasse = string.Empty,
                    Plz = string.Empty,
                    Wohnort = string.Empty,
                    Titel = string.Empty,
                    Land = string.Empty,
                    Namezusatz = string.Empty,
                    Vorsatzwort = string.Empty,
                    Anschriftenzusatz = string.Empty,
                    Begruedung = txt,
                    ErstellDat = DateTime.Now,
                    MsgState = 20,
                    FreigImpDat = "IXROVO",
                    Bearbeiter = userId,
                    HealthInsuranceId = healthInsuranceId
                };
                // The attach date matches the creation time, and Gelesen is set to the author, so
                // the creator shows as the first reader.
                mbeg.AttachedDat = mbeg.ErstellDat;
                mbeg.Gelesen = mbeg.Bearbeiter;
                db.tEvraraAnfmMbeg.Add(mbeg);
                // NachrNr is read after SaveChangesAsync, so the returned number is the one the
                // row holds once saved.
                await db.SaveChangesAsync().ConfigureAwait(false);
                return mbeg.NachrNr;
            }
            catch (Exception ex)
            {
                // Logged here and rethrown, so SendMdMessage can turn the error into a failed
                // response with its message.
                logger.LogError(ex, "An error occurred during MbegMessageToDb()");
                throw;
            }
        }

        /// <summary>
        /// Returns the MBEG and ANFM messages of a hospital case as documents.
        /// </summary>
        /// <param name="db">IXROVO database connector.</param>
        /// <param name="caseIdHospital">hospital case id.</param>
        /// <returns>the messages of the case as documents.</returns>
        public static async IAsyncEnumerable<Document> GetMbegDocument(IXROVOAppDbContext db, string caseIdHospital)
        {
            // Collects the internal case numbers for the hospital case id and its "G" and "P"
            // variants: "12345" matches "12345", "12345G" and "12345P".
            ArgumentNullException.ThrowIfNull(db.Faelle);
            var fallNumbers = await db.Faelle.Where(f => f.Aufnahmenr != null && (f.Aufnahmenr == caseIdHospital || f.Aufnahmenr == caseIdHospital + "G" || f.Aufnahmenr == caseIdHospital + "P"))
                                      .Select(f => f.Fallnr)
                                      .ToArrayAsync()
                                      .ConfigureAwait(false);

            ArgumentNullException.ThrowIfNull(db.tEvraraAnfmMbeg);
            // A deferred query; it runs separately for AnyAsync, both joins and the foreach below.
            var messages = db.tEvraraAnfmMbeg.Where(m => fallNumbers.Contains(m.FallNr));
            // With no matching cases or no stored messages, the sequence ends empty and the user
            // lookups are skipped.
            if (fallNumbers.Length == 0 || !await messages.AnyAsync().ConfigureAwait(false))
            {
                yield break;
            }

            ArgumentNullException.ThrowIfNull(db.tEvraraUser);
            // Editor names are resolved once before the loop as distinct id and name pairs in the
            // form "LastName, FirstName", so the loop needs no query per row.
            var editors = await messages.Join(db.tEvraraUser.AsQueryable(),
                                              c => c.Bearbeiter,
                                              p => p.UserID,
                                              (c, p) => new { UserId = p.UserID, Name = $"{p.LastName}, {p.FirstName}" })
                                        .Distinct()
                                        .ToArrayAsync()
                                        .ConfigureAwait(false);
            // Same lookup keyed by Gelesen, giving the name of the user who read each message.
            var readers = await messages.Join(db.tEvraraUser.AsQueryable(),
                                              c => c.Gelesen,
                                              p => p.UserID,
                                              (c, p) => new { UserId = p.UserID, Name = $"{p.LastName}, {p.FirstName}" })
                                        .Distinct()
                                        .ToArrayAsync()
                                        .ConfigureAwait(false);

            // Iterates the query synchronously; each row is yielded as soon as it is mapped.
            foreach (var msg in messages)
            {
                // NachrTyp "MBEG" or "M", in any letter case, counts as MBEG; every other type is
                // shown as an incoming ANFM message.
                var isMbeg = string.Equals(msg.NachrTyp, "MBEG", StringComparison.OrdinalIgnoreCase) ||
                             string.Equals(msg.NachrTyp, "M", StringComparison.OrdinalIgnoreCase);
                // A Bearbeiter of 0 shows as "System", a null one gives AttachedBy 0, and an
                // unmatched user id gives an empty name; CreatedOn is set only for ANFM messages.
                yield return new Document
                {
                    IsMBEG = isMbeg,
                    IsANFM = !isMbeg,
                    CaseIdImport = msg.FallNr,
                    AttachedOn = msg.AttachedDat,
                    Name = isMbeg
                        ? $"({msg.NachrNr}) Ausgangsnachricht an die Krankenkasse (MBEG)"
                        : $"({msg.NachrNr}) Eingangsnachricht von der Krankenkasse (ANFM)",
                    Description = isMbeg
                        ? "Versendete MBEG-Nachricht an die Krankenkasse"
                        : "Eingang einer ANFM-Nachricht von der Krankenkasse",
                    DocumentId = msg.NachrNr.ToString(),
                    AttachedBy = msg.Bearbeiter ?? 0,
                    MBEGComment = msg.Begruedung,
                    FolderId = (int)(isMbeg ? FolderIdTypes.MBEG : FolderIdTypes.ANFM),
                    AttachedByUserName = msg.Bearbeiter == 0
                        ? "System"
                        : editors.FirstOrDefault(u => u.UserId == msg.Bearbeiter)?.Name ?? string.Empty,
                    ViewedBy = readers.FirstOrDefault(u => u.UserId == msg.Gelesen)?.Name ?? string.Empty,
                    CreatedOn = isMbeg ? null : msg.ErstellDat
                };
            }
        }
	}
}
