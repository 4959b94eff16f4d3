/*
 * Exposes POST endpoints under api/LePortal that read and update process records, document data
 * and description rows, and a process update queue through the base controller's Database context.
 * Every endpoint first calls InitializeDatabaseConnection and returns false, an empty response or
 * an empty stream when it fails. The stored status text is mapped onto the CaseProcessState enum
 * (or ProcessState in CheckStates), and CheckProcessStateAsync picks its answer by the numeric
 * range of that value. Uploaded files are written through ServiceHelper, with their bytes kept in
 * the row only when no file path comes back. DeleteDocument and DeleteProcess remove rows, and
 * DeleteDocument also removes the stored file and writes a user log entry.
 */
using LittleForker;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Common;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Tables;
using Serilog.Context;
using System.Linq.Expressions;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    [Area("API")]
    [Route("api/[controller]")]
    public partial class LePortalController : BaseController
    {
        /// <summary>
        /// Queues a CheckState update for every process of the requested type whose case number
        /// differs from the request's, throttled by the single controller row. It returns true once
        /// it has run, even with nothing to queue, and false when gated or on an exception.
        /// Example: LastTryProcessState 10:00:00 with WaiterTimeSeconds 60 gives a next check at
        /// 10:01:00, so a call at 10:00:30 returns false without writing anything.
        /// </summary>
        [HttpPost("CheckNotYetProcessedCases")]
        public async Task<bool> CheckNotYetProcessedCasesAsync([FromBody] CheckProcessStateRequest request)
        {
            try
            {
                if (!this.InitializeDatabaseConnection())
                {
                    return false;
                }

                // Only the first controller row is read; with no row or BackgroundActive off,
                // nothing runs.
                var controllingState = await this.Database.tEvraraLEProcessController.FirstOrDefaultAsync();
                if (controllingState == null || !controllingState.BackgroundActive)
                {
                    return false;
                }

                // SpecifyKind only labels the stored value as UTC and does not convert it. With no
                // previous try, MinValue lets the check pass.
                var nextStateCheckTime = controllingState.LastTryProcessState.HasValue ? DateTime.SpecifyKind(controllingState.LastTryProcessState.Value.AddSeconds(controllingState.WaiterTimeSeconds), DateTimeKind.Utc) : DateTime.MinValue;
                if (nextStateCheckTime > DateTime.UtcNow)
                {
                    return false;
                }

                // Once the restart time has passed, it is moved TryRestartAfterHours ahead of now,
                // e.g. 6 hours. No other line in this method reads it.
                var nextTryTime = DateTime.SpecifyKind(controllingState.NextProcessControllerTryTime, DateTimeKind.Utc);
                if (DateTime.UtcNow > nextTryTime)
                {
                    controllingState.NextProcessControllerTryTime = DateTime.UtcNow.AddHours(controllingState.TryRestartAfterHours);
                }

                // The timestamp is saved before the query, so a later call inside the waiting
                // window is gated even if the rest of this method throws.
                controllingState.LastTryProcessState = DateTime.UtcNow;
                await this.Database.SaveChangesAsync();

                // Cases with a null or empty case number are skipped, as is the case named in the
                // request.
                var cases = await this.Database.tEvraraLEProcess.Where(
                    p => !string.IsNullOrEmpty(p.KhFallNr) &&
                    p.KhFallNr != request.CaseIdHospital &&
                    p.VorgangsTyp == request.ProcessTyp.Value()).ToListAsync();

                if (!cases.Any())
                {
                    return true;
                }

                foreach (var item in cases)
                {
                    // The first status that does not parse stops the loop and still returns true.
                    // Queue rows from earlier iterations are already saved, because each iteration
                    // saves on its own.
                    if (!Enum.TryParse(item.BearbeitungsStatus, out CaseProcessState caseProcessState))
                    {
                        this.LogError($"Unable to parse - Unknown process state: {item.BearbeitungsStatus}");
                        return true;
                    }

                    // Each queue entry becomes due WaiterTimeSeconds from now and is linked to its
                    // process by DataGuid.
                    var nextTryDate = DateTime.UtcNow.AddSeconds(controllingState.WaiterTimeSeconds);

                    this.Database.tEvraraLEProcessUpdateQueue.Add(new tEvraraLEProcessUpdateQueue
                    {
                        UpdateType = ProcessUpdateType.CheckState.ToString(),
                        NextTryDate = nextTryDate,
                        DataGuid = item.DataGuid,
                        Created = DateTime.UtcNow,
                        IsActive = true
                    });

                    controllingState.LastTryProcessState = DateTime.UtcNow;
                    await this.Database.SaveChangesAsync();
                }

                await this.Database.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false; saves that already ran stay in the
                // database.
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Marks the first queue entry with the request's DataGuid by setting its State text;
        /// exceptions are logged and answered with false.
        /// </summary>
        [HttpPost("PostProcessId")]
        public async Task<bool> PostProcessIdAsync([FromBody] CheckProcessStateRequest request)
        {
            try
            {
                if (!this.InitializeDatabaseConnection())
                {
                    return false;
                }

                var item = await this.Database.tEvraraLEProcessUpdateQueue.FirstOrDefaultAsync(t => t.DataGuid == request.DataGuid);
                item.State = "Post external proces id";
                await this.Database.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Streams one LeProcessState for each process that has the request's case number and type.
        /// Statuses are parsed as ProcessState here, not CaseProcessState. The first unparsable
        /// status ends the stream after the items already yielded. There is no catch block, so
        /// database errors reach the caller.
        /// </summary>
        [HttpPost("CheckStates/{argMaxCount}")]
        public async IAsyncEnumerable<LeProcessState> CheckStates([FromBody] CheckProcessStateRequest request, decimal argMaxCount)
        {
            if (!this.InitializeDatabaseConnection())
            {
                yield break;
            }

            var allOpenCases = await this.Database.tEvraraLEProcess.Where(
                p => !string.IsNullOrEmpty(p.KhFallNr) &&
                request.CaseIdHospital == p.KhFallNr &&
                p.VorgangsTyp == request.ProcessTyp.Value()).ToListAsync();

            if (!allOpenCases.Any())
            {
                yield break;
            }

            foreach (var item in allOpenCases)
            {
                if (!Enum.TryParse(item.BearbeitungsStatus, out ProcessState processState))
                {
                    this.LogError($"Unable to parse - Unknown process state: {item.BearbeitungsStatus}");
                    yield break;
                }

                yield return new LeProcessState
                {
                    ProcessState = processState,
                    ProcessId = item.VorgangsId,
                    Editor = item.Bearbeiter
                };
            }
        }

        [HttpPost("UploadDocument")]
        public async Task<bool> UploadDocumentAsync(IFormFile? file, CancellationToken cancellationToken)
        {
            // The Instance property tags every log event written until the method returns with the
            // class name and tenant.
            using var logContext = LogContext.PushProperty("Instance", $"{this.GetType().Name}_{this.DbTenant}");

            try
            {
                if (!this.InitializeDatabaseConnection() || file == null)
                {
                    return false;
                }

                // GetFileName strips any directory part of the client's name. For example,
                // "scan.final.pdf" gives the document name "scan.final" and the extension ".pdf".
                var fileName = Path.GetFileName(file.FileName);
                var documentName = Path.GetFileNameWithoutExtension(fileName);
                var extension = Path.GetExtension(fileName);

                // The returned path is stored on the row. A null path is the case in which the
                // file's bytes are kept in the row instead.
                var documentPath = await ServiceHelper.SaveFileInFileSystem(file.OpenReadStream(), new FileInfo(fileName), LePortalInfo.DefaultDataFolder);

                // The same GetHashCode string is written to both the data row and the description
                // row, and that shared id is what DeleteDocument matches on. ContentType falls
                // back to the extension.
                var newDocument = new tEvraraLEDocumentData
                {
                    DocumentId = file.GetHashCode().ToString(),
                    DocumentName = documentName,
                    ContentType = file.ContentType ?? extension,
                    DocumentPath = documentPath,
                };

                async Task addFileInFileSystem(tEvraraLEDocumentData document)
                {
                    document.DocumentData = await ServiceHelper.GetAllBytesFromFileAsync(file);
                    document.Length = document.DocumentData.Length;

                }

                if (documentPath == null)
                {
                    await addFileInFileSystem(newDocument);
                }

                this.Database.tEvraraLEDocumentData.Add(newDocument);
                // The description has an empty process id and the origin "SystemInternal", which
                // GetAttachedByUserName returns unchanged in delete logs.
                await this.Database.tEvraraLEDocumentDescription.AddAsync(new tEvraraLEDocumentDescription
                {
                    documentId = file.GetHashCode().ToString(),
                    VorgangsId = string.Empty,
                    DocumentName = documentName,
                    CreateDate = DateTime.Now,
                    Ursprung = "SystemInternal",
                    DocumentDescription = documentName,
                    MimeType = file.ContentType ?? extension,
                });

                // Both new rows are written by this one save.
                await this.Database.SaveChangesWithDetachedEntriesAsync();
            }
            catch (Exception ex)
            {
                this.LogError(ex, "An error occurred during send document.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the first process with the request's case number, together with its document
        /// data (matched on DataGuid) and descriptions (matched on the process id as text), in a
        /// single save. It then streams the ids of the removed descriptions. The list is still in
        /// memory after the save, so it can be enumerated. This method does not touch files on
        /// disk.
        /// </summary>
        [HttpPost("ProcessDeleteProcess")]
        public async IAsyncEnumerable<string> ProcessDeleteProcess([FromBody] CheckProcessStateRequest request)
        {
            if (!this.InitializeDatabaseConnection())
            {
                yield break;
            }

            var caseToDelete = await this.Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.KhFallNr == request.CaseIdHospital);
            if (caseToDelete == null)
            {
                yield break;
            }

            var leDocumentDescriptions = await this.Database.tEvraraLEDocumentDescription.Where(d =>
                d.VorgangsId == caseToDelete.VorgangsId.ToString()).ToListAsync();

            var leDocumentsToDelete = await this.Database.tEvraraLEDocumentData.Where(d =>
                d.VorgangsUid == caseToDelete.DataGuid).ToListAsync();

            this.Database.tEvraraLEDocumentData.RemoveRange(leDocumentsToDelete);
            this.Database.tEvraraLEDocumentDescription.RemoveRange(leDocumentDescriptions);
            this.Database.tEvraraLEProcess.RemoveRange(caseToDelete);

            await this.Database.SaveChangesAsync();

            foreach (var document in leDocumentDescriptions)
            {
                yield return document.documentId;
            }
        }

        /// <summary>
        /// Returns the process state and, in some status ranges, a linked document; an empty
        /// response means no connection, no process or a cleanup call.
        /// </summary>
        [HttpPost("CheckProcessState/{argAfterDays}/{argAndFaceState}")]
        public async Task<CheckProcessResponse> CheckProcessStateAsync([FromBody] CheckProcessStateRequest request, decimal argAfterDays, CaseProcessState argAndFaceState)
        {
            var response = new CheckProcessResponse();

            if (!this.InitializeDatabaseConnection())
            {
                return response;
            }

            var leProcess =
                await this.Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.VorgangsId == request.ProcessId);
            if (leProcess == null)
            {
                return response;
            }

            // Enum.Parse throws on an unknown status, and nothing in this method catches it. The
            // value is converted to decimal so it can be compared against the enum ranges below.
            var caseProcessStateResult = Convert.ToDecimal(Enum.Parse(typeof(CaseProcessState), leProcess.BearbeitungsStatus));
            // Cleanup mode: when argAfterDays is positive and the status name equals
            // argAndFaceState, the process is deleted if Datum lies before the cutoff. Example: 30
            // days on 1 March gives a cutoff near 30 January, so a Datum of 15 January is removed.
            // The response stays empty in this branch.
            if (argAfterDays > 0 &&
                leProcess.BearbeitungsStatus.Equals(argAndFaceState.ToString()))
            {
                if (leProcess.Datum.IsNull())
                {
                    return response;
                }

                var diff = DateTime.Now.AddDays(Convert.ToDouble(argAfterDays) * (-1));
                if (leProcess.Datum < diff)
                {
                    this.Database.tEvraraLEProcess.Remove(leProcess);
                    await this.Database.SaveChangesAsync();
                }

                return response;
            }

            tEvraraLEDocumentData? ahmdRemark;
            // Early statuses and the hospital-cancel range get the state details plus the Anlage 2
            // certificate, if one is stored.
            if (caseProcessStateResult is >= (decimal)CaseProcessState.Empty
                and <= (decimal)CaseProcessState.AHMD_INCOMPLETE or >= (decimal)CaseProcessState.LE_CANCELED_BY_HOSPITAL
                and <= (decimal)CaseProcessState.LE_CANCELED_BY_HOSPITAL_WITH_RETURN_BILL)
            {
                response.ProcessState = await this.GetDetailsForProcessState(leProcess);
                ahmdRemark =
                    await this.Database.tEvraraLEDocumentData.AsNoTracking().FirstOrDefaultAsync(x =>
                        x.VorgangsUid == leProcess.DataGuid && x.DocumentName == "BESCHEINIGUNG_ANLAGE-2-LEISTUNGEN.pdf");
                if (ahmdRemark.IsNull())
                {
                    return response;
                }

                // The queried name contains "Anlage-2" when compared without case, so Attached
                // comes from Anlage2Angehaengt for this document.
                response.Document = new CaseDocument
                {
                    Name = ahmdRemark.DocumentName,
                    Id = ahmdRemark.DocumentId,
                    Recipient = tEvraraLEDocumentData.SetDocumentReciever(ahmdRemark.ReceipientID),
                    Attached = ahmdRemark.DocumentName.Contains("Anlage-2", StringComparison.InvariantCultureIgnoreCase) ? (tEvraraLEDocumentData.Attach)leProcess.Anlage2Angehaengt : (tEvraraLEDocumentData.Attach)leProcess.KvDocumentAttached,
                };
                return response;
            }

            // This test runs only for values the first range did not take. It returns the state
            // with the hospital remark shared and no document.
            if (caseProcessStateResult is >= (decimal)CaseProcessState.AHMD_COMPLETE
                and <= (decimal)CaseProcessState.KH_COMPLETED or <= (decimal)CaseProcessState.LE_CANCELED)
            {
                response.ProcessState = this.GetProcessStateResult(Enum.Parse<CaseProcessState>(leProcess.BearbeitungsStatus), leProcess.Abrechnungsart ?? default(int));
                response.ProcessState.ShareRemarkWithHospital = true;
                response.ProcessState.HospitalRemark = leProcess.AnmerkungKh;
                return response;
            }

            // All remaining statuses get the details plus the remark document, which is always
            // reported as Completed.
            response.ProcessState = await this.GetDetailsForProcessState(leProcess);
            if (response.ProcessState.IsNull())
            {
                return response;
            }

            ahmdRemark =
                await this.Database.tEvraraLEDocumentData.AsNoTracking().FirstOrDefaultAsync(x =>
                    x.VorgangsUid == leProcess.DataGuid && x.DocumentName == "Anmerkung_zum_Vorgang.pdf");
            if (ahmdRemark.IsNull())
            {
                return response;
            }

            response.Document = new CaseDocument
            {
                Name = ahmdRemark.DocumentName,
                Id = ahmdRemark.DocumentId,
                Recipient = tEvraraLEDocumentData.SetDocumentReciever(ahmdRemark.ReceipientID),
                Attached = tEvraraLEDocumentData.Attach.Completed,
            };
            return response;
        }

        /// <summary>
        /// Stores the status as its enum name, the form the other endpoints parse back. It sets the
        /// attachment flag to Completed or InProcess and stamps Datum with local time, which the
        /// cleanup in CheckProcessStateAsync compares against.
        /// </summary>
        [HttpPost("SaveCaseProcessState/{argCaseProcessState}/{argDataGuid}/{argKvDocumentAttached}")]
        public async Task<bool> SaveCaseProcessState(CaseProcessState argCaseProcessState, string argDataGuid, bool argKvDocumentAttached)
        {
            try
            {
                if (!this.InitializeDatabaseConnection())
                {
                    return false;
                }

                var leProcess = await this.Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.DataGuid == argDataGuid);
                if (leProcess == null)
                {
                    return false;
                }

                leProcess.BearbeitungsStatus = argCaseProcessState.ToString();
                leProcess.KvDocumentAttached = (int?)(argKvDocumentAttached ? tEvraraLEDocumentData.Attach.Completed : tEvraraLEDocumentData.Attach.InProcess);
                leProcess.Datum = DateTime.Now;
                await this.Database.SaveChangesWithDetachedEntriesAsync();

                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// The body string is matched against DataGuid, and the matching process is moved to
        /// LE_TICKET.
        /// </summary>
        [HttpPost("ProcessStartTicketProcess")]
        public async Task<bool> ProcessStartTicketProcessAsync([FromBody] string argNotApprovedCaseId)
        {
            if (!this.InitializeDatabaseConnection())
            {
                return false;
            }

            var item = await this.Database.tEvraraLEProcess.FirstOrDefaultAsync(t => t.DataGuid == argNotApprovedCaseId);
            if (item == null)
            {
                return false;
            }

            item.BearbeitungsStatus = CaseProcessState.LE_TICKET.ToString();
            await this.Database.SaveChangesAsync();
            return true;
        }

        /// <summary>
        /// Removes the data and description rows with this id and the stored file if its path
        /// exists, saves, then writes an audit entry for the user. Rows that are missing are simply
        /// skipped.
        /// </summary>
        [HttpPost("DeleteDocument/{documentId}/{userId}")]
        public async Task<bool> DeleteDocument(string documentId, int userId)
        {
            using var logContext = LogContext.PushProperty("Instance", $"{this.GetType().Name}_{this.DbTenant}");

            try
            {
                if (!this.InitializeDatabaseConnection())
                {
                    return false;
                }

                if (string.IsNullOrEmpty(documentId))
                {
                    return false;
                }

                var documentData = await this.Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DocumentId.Equals(documentId));
                if (documentData != null)
                {
                    this.Database.tEvraraLEDocumentData.Remove(documentData);
                }

                var documentDescription = await this.Database.tEvraraLEDocumentDescription.FirstOrDefaultAsync(d => d.documentId.Equals(documentId));
                if (documentDescription != null)
                {
                    this.Database.tEvraraLEDocumentDescription.Remove(documentDescription);
                }

                // The file is deleted before the row removals are saved.
                if (!string.IsNullOrEmpty(documentData?.DocumentPath) && System.IO.File.Exists(documentData.DocumentPath))
                {
                    System.IO.File.Delete(documentData.DocumentPath);
                }

                await this.Database.SaveChangesAsync();

                var user = await this.Database.tEvraraUser.FirstOrDefaultAsync(u => u.UserID == userId);
                // The logged name is DocumentDescription, or DocumentName when the description is
                // empty. A missing date prints "<leer>", and the creator is resolved through
                // GetAttachedByUserName.
                var log = $"Das Dokument '{(documentDescription != null && string.IsNullOrEmpty(documentDescription.DocumentDescription) ? documentDescription.DocumentName : documentDescription?.DocumentDescription)}' vom {(documentDescription?.CreateDate == null ? "<leer>" : documentDescription.CreateDate.Value.ToShortDateString())}, erstellt von {await this.GetAttachedByUserName(documentDescription?.Ursprung)} wurde von {user.FullName} gelöscht!";

                // Without a description row, the entry is logged with complaint id 0.
                await this.Database.LogUserEntry(userId, documentDescription?.ComplaintID ?? 0, log);
            }
            catch (Exception ex)
            {
                this.LogError(ex, "An error occurred during delete document.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an empty LeProcessState when the process is missing or its status does not
        /// parse. Otherwise it fills the state and editor and echoes the requested process id.
        /// </summary>
        [HttpPost("GetCaseProcessState")]
        public async Task<LeProcessState> GetCaseProcessState([FromBody] CheckProcessStateRequest request)
        {
            var response = new LeProcessState();
            if (!this.InitializeDatabaseConnection())
            {
                return response;
            }

            var leProcess =
                await this.Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.VorgangsId == request.ProcessId);
            if (leProcess == null)
            {
                return response;
            }

            if (!Enum.TryParse(leProcess.BearbeitungsStatus, out CaseProcessState caseProcessState))
            {
                return response;
            }

            response.CaseProcessState = caseProcessState;
            response.ProcessId = request.ProcessId;
            response.Editor = leProcess.Bearbeiter;

            return response;
        }

        /// <summary>
        /// Turns a stored origin into readable text. Examples: null gives "&lt;leer&gt;",
        /// "SystemInternal" and "abc" come back unchanged, and "42" gives "Full Name:42" if user 42
        /// exists, otherwise "42".
        /// </summary>
        private async Task<string> GetAttachedByUserName(string user)
        {
            if (string.IsNullOrEmpty(user))
            {
                return "<leer>";
            }

            if (user.Equals("SystemInternal"))
            {
                return user;
            }

            var isUserId = int.TryParse(user, out var userId);
            if (!isUserId)
            {
                return user;
            }

            var wUser = await this.Database.tEvraraUser.FirstOrDefaultAsync(u => u.UserID == userId);
            return wUser != null ? $"{wUser.FullName}:{userId}" : userId.ToString();
        }

        /// <summary>
        /// Looks up the path of the Anlage 2 certificate only to log when no file exists there; a
        /// missing row also logs, because File.Exists returns false for null. The result comes from
        /// the parsed status and the billing type, which defaults to 0.
        /// </summary>
        private async Task<ProcessStateResult> GetDetailsForProcessState(tEvraraLEProcess p)
        {
            var folder = await this.Database.tEvraraLEDocumentData.AsNoTracking().Where(x =>
                x.VorgangsUid == p.DataGuid &&
                x.DocumentName == "BESCHEINIGUNG_ANLAGE-2-LEISTUNGEN.pdf"
                ).Select(x => x.DocumentPath)
                .FirstOrDefaultAsync();
            if (!System.IO.File.Exists(folder))
            {
                this.LogError($"Document does not exist in folder {folder}! ");
            }

            return this.GetProcessStateResult((CaseProcessState)Convert.ToDecimal(Enum.Parse(typeof(CaseProcessState), p.BearbeitungsStatus)), p.Abrechnungsart ?? default(int));
        }
    }
}
