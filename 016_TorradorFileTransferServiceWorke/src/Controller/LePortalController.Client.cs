/*
 * Serves the LE-portal routes for the session's database tenant. Each action first calls
 * InitializeDatabaseConnection and, when that fails, answers with a failed response, an empty
 * stream, null or No Content. Actions that change the portal (check-in, check-out, deleting
 * documents) call LePortalHelper with a client built from the tenant configuration for the
 * process's IK, and they write to the database only after the portal confirms. Uploads are written
 * to disk under the tenant's storage path together with a data row and a description row. The
 * LOCKED or UPLOADING state of the data row is what UnlockDocuments switches. The date routes
 * stream one tuple per matching process of a hospital case number.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Serilog.Context;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Lib;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using IxrovoFileHelper = Torrador.IXROVO.Common.Helper.FileHelper;

namespace Torrador.FileTransfer.Service.Worker.Controller;

/// <summary>
/// The routes of the Worker's LE-portal client (014 LePortalClient) that the other pieces do not
/// serve: check-in/out, deleting uploaded documents and the calls the hospital UI makes around
/// them, joined to LePortalHelper (portal) and the tenant database.
/// </summary>
public partial class LePortalController
{
    /// <summary>
    /// German user-facing message returned whenever InitializeDatabaseConnection fails. It asks the
    /// user to reopen the complaint or restart the application.
    /// </summary>
    private const string InvalidTenant = "Ungültiger Datenbankmandant! Bitte Beanstandung erneut öffnen oder PELDERIO MD-Management neustarten!";

    /// <summary>
    /// The upload state of a document that waits for UnlockDocuments; UploadService sends only
    /// UPLOADING (and the error states).
    /// </summary>
    private const string LockedUploadState = "LOCKED";

    /// <summary>
    /// State written for documents that may be sent at once; UnlockDocuments also moves LOCKED rows
    /// to this state.
    /// </summary>
    private const string UploadingState = "UPLOADING";

    /// <summary>
    /// Hands every dependency to the base constructor; the actions reach them through Database,
    /// Configuration and Logger.
    /// </summary>
    public LePortalController(IServiceProvider serviceProvider, IXROVOAppDbContext database, WorkerConfiguration configuration,
        ConfigManager configManager, ILogger<LePortalController> logger)
        : base(serviceProvider, database, configuration, configManager, logger)
    {
    }

    /// <summary>
    /// Checks a process in at the portal and mirrors the result. It finds the process by VorgangsId
    /// and calls LePortalHelper.CheckInProcess. It stores the returned BearbeitungsStatus and the
    /// user only when the portal answered with a status other than CHECKOUT.
    /// </summary>
    [HttpPost("CheckIn")]
    public async Task<LeCheckInResponse> CheckIn([FromQuery] string processId, [FromQuery] bool requestAcknowledgeAfterUpload, [FromQuery] int checkedInByUserId)
    {
        // Adds an Instance property, made of the controller name and the tenant, to every log
        // event written until the method returns, so entries of different tenants can be told
        // apart.
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        if (!InitializeDatabaseConnection())
        {
            return new LeCheckInResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        // If several rows share the VorgangsId, one of them is taken; no row gives the not-found
        // answer below.
        var process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.VorgangsId == processId).ConfigureAwait(false);
        if (process == null)
        {
            return new LeCheckInResponse { Success = false, ErrorMessage = $"LE-Portal Vorgang {processId} wurde in der Datenbank nicht gefunden!" };
        }

        // CreateClient returns null when the tenant has no LE-portal configuration at all; the
        // null is passed on to the helper as it is.
        var response = await LePortalHelper.CheckInProcess(process, Logger, Database, CreateClient(process)).ConfigureAwait(false);
        // A null answer, or one still reporting CHECKOUT, means the check-in did not take effect,
        // so nothing is saved.
        if (response == null || response.BearbeitungsStatus == "CHECKOUT")
        {
            return new LeCheckInResponse { Success = false, ErrorMessage = "Der Vorgang konnte im LE-Portal nicht eingecheckt werden!" };
        }

        // The portal's status and the checking-in user are written together by the single
        // SaveChangesAsync below.
        process.BearbeitungsStatus = response.BearbeitungsStatus;
        process.CheckInBy = checkedInByUserId;
        await Database.SaveChangesAsync().ConfigureAwait(false);
        return new LeCheckInResponse { Success = true };
    }

    /// <summary>
    /// Counterpart of CheckIn: it succeeds only when the portal's answer reports CHECKOUT, and then
    /// stores that status and the user in CheckOutBy.
    /// </summary>
    [HttpPost("CheckOut")]
    public async Task<LeCheckOutResponse> CheckOut([FromQuery] string processId, [FromQuery] int checkOutByUserId)
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        if (!InitializeDatabaseConnection())
        {
            return new LeCheckOutResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        var process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.VorgangsId == processId).ConfigureAwait(false);
        if (process == null)
        {
            return new LeCheckOutResponse { Success = false, ErrorMessage = $"LE-Portal Vorgang {processId} wurde in der Datenbank nicht gefunden!" };
        }

        var response = await LePortalHelper.CheckOutProcess(process, Logger, CreateClient(process)).ConfigureAwait(false);
        // With the null-conditional, a null answer compares unequal to CHECKOUT and counts as a
        // failure as well.
        if (response?.BearbeitungsStatus != "CHECKOUT")
        {
            return new LeCheckOutResponse { Success = false, ErrorMessage = "Der Vorgang konnte im LE-Portal nicht ausgecheckt werden!" };
        }

        process.BearbeitungsStatus = response.BearbeitungsStatus;
        process.CheckOutBy = checkOutByUserId;
        await Database.SaveChangesAsync().ConfigureAwait(false);
        return new LeCheckOutResponse { Success = true };
    }

    /// <summary>
    /// Deletes the documents from the portal; those deleted are marked in the database and
    /// returned.
    /// </summary>
    [HttpPost("DeleteUploadedDocument")]
    public async IAsyncEnumerable<LeDocument> DeleteUploadedDocument([FromBody] IList<LeDocument> documents, [FromQuery] int executedByUserId)
    {
        // When the connection fails the stream ends without items, so the caller gets an empty
        // list instead of an error.
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        if (!InitializeDatabaseConnection())
        {
            yield break;
        }

        // Each document is handled on its own, and each success is saved and streamed before the
        // next portal call. A failure midway therefore leaves the earlier deletions recorded.
        foreach (var document in documents)
        {
            var process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.VorgangsId == document.VorgangsId).ConfigureAwait(false);
            // The document is skipped silently when its process is unknown or the portal refuses
            // the delete. The short-circuit avoids a portal call for an unknown process.
            if (process == null || !await LePortalHelper.DeleteUploadedDocument(document, Logger, CreateClient(process)).ConfigureAwait(false))
            {
                continue;
            }

            // The rows stay in the database: every data row and description row of the document
            // gets DeletedBy set to the executing user.
            foreach (var data in Database.tEvraraLEDocumentData.Where(d => d.DocumentId == document.DocumentId))
            {
                data.DeletedBy = executedByUserId;
            }

            foreach (var description in Database.tEvraraLEDocumentDescription.Where(d => d.documentId == document.DocumentId))
            {
                description.DeletedBy = executedByUserId;
            }

            // Saving inside the loop persists this document's marks before it is yielded to the
            // caller.
            await Database.SaveChangesAsync().ConfigureAwait(false);
            yield return document;
        }
    }

    /// <summary>
    /// Returns a document's bytes. It prefers the file at DocumentPath when that file exists and
    /// falls back to the DocumentData column. A document with no row, no file and no stored bytes
    /// gives 204 No Content.
    /// </summary>
    [HttpGet("FileContent")]
    public async Task<IActionResult> FileContent([FromQuery] string documentId)
    {
        if (!InitializeDatabaseConnection())
        {
            return NoContent();
        }

        var data = await Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DocumentId == documentId).ConfigureAwait(false);
        var description = await Database.tEvraraLEDocumentDescription.FirstOrDefaultAsync(d => d.documentId == documentId).ConfigureAwait(false);
        // A stored mime type takes precedence. Without a description row or a mime type, the type
        // is derived from the original file name, or from an empty name when that is missing too.
        var mimeType = description?.MimeType ?? IxrovoFileHelper.GetMimeType(description?.OriginalFileName ?? string.Empty);
        if (!string.IsNullOrEmpty(data?.DocumentPath) && System.IO.File.Exists(data.DocumentPath))
        {
            // FileStreamResult takes the opened stream and disposes of it once the response has
            // been written.
            return new FileStreamResult(System.IO.File.OpenRead(data.DocumentPath), mimeType);
        }

        return data?.DocumentData == null ? NoContent() : new FileStreamResult(new MemoryStream(data.DocumentData), mimeType);
    }

    /// <summary>
    /// Passes on, tuple by tuple, whatever LePortalHelper.GetCheckIndicatorDate yields for the
    /// case; a failed connection gives an empty stream.
    /// </summary>
    [HttpGet("GetCheckIndicatorDate")]
    public async IAsyncEnumerable<(DateTime? CheckDate, string? ComplaintCaseID, string? ProcessId)> GetCheckIndicatorDate([FromQuery] string caseIdHospital)
    {
        if (!InitializeDatabaseConnection())
        {
            yield break;
        }

        await foreach (var date in LePortalHelper.GetCheckIndicatorDate(caseIdHospital, Database).ConfigureAwait(false))
        {
            yield return date;
        }
    }

    /// <summary>
    /// Loads both lookup tables in full and nests them in memory. Each document type collects the
    /// kinds with the same MainDocumentType, for example type 3 gets every kind with
    /// MainDocumentType 3, and a type without kinds gets an empty list.
    /// </summary>
    [HttpGet("GetDocumentTypes")]
    public async Task<LeDocumentTypesResponse> GetDocumentTypes()
    {
        if (!InitializeDatabaseConnection())
        {
            return new LeDocumentTypesResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        var kinds = await Database.tEvraraLeDocumentKind.ToListAsync().ConfigureAwait(false);
        var types = await Database.tEvraraLeDocumentType.ToListAsync().ConfigureAwait(false);
        return new LeDocumentTypesResponse
        {
            Success = true,
            DocumentTypes = types.Select(t => new DocumentType
            {
                Name = t.DocumentType,
                Description = t.Description,
                TypeId = t.MainDocumentType,
                DocumentKinds = kinds.Where(k => k.MainDocumentType == t.MainDocumentType)
                    .Select(k => new DocumentKind { Name = k.DocumentKind, Description = k.Description, MainDocumentType = k.MainDocumentType })
                    .ToList()
            }).ToList()
        };
    }

    /// <summary>
    /// Copies every KDL type row field by field into the response; an empty table still gives
    /// Success with an empty list.
    /// </summary>
    [HttpGet("GetKdlTypes")]
    public async Task<LeKdlTypesResponse> GetKdlTypes()
    {
        if (!InitializeDatabaseConnection())
        {
            return new LeKdlTypesResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        var kdlTypes = await Database.tEvraraLeKdlTypes.ToListAsync().ConfigureAwait(false);
        return new LeKdlTypesResponse
        {
            Success = true,
            KdlTypes = kdlTypes.Select(k => new KdlType
            {
                Id = k.Id,
                Document_title = k.Document_title,
                Document_type = k.Document_type,
                Class_code = k.Class_code,
                Class_code_text = k.Class_code_text,
                Type_code = k.Type_code,
                Type_code_text = k.Type_code_text,
                Event_code_list = k.Event_code_list,
                Event_code_list_text = k.Event_code_list_text,
                Vorgangstyp = k.Vorgangstyp,
                Erweiterbar = k.Erweiterbar,
                ErweiterungPflicht = k.ErweiterungPflicht,
                Ext_LE_ID = k.Ext_LE_ID
            }).ToList()
        };
    }

    /// <summary>
    /// The largest upload the portal takes for the case: the setting of the IK of its process,
    /// else of the tenant's first IK.
    /// </summary>
    [HttpGet("GetMaxUploadSize")]
    public async Task<LeMaxUploadSizeResponse> GetMaxUploadSize([FromQuery] string caseIdHospital)
    {
        if (!InitializeDatabaseConnection())
        {
            return new LeMaxUploadSizeResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        // An unknown case number leaves process null. FindTenantConfig then looks for a
        // configuration with a null IK and otherwise takes the tenant's first one.
        var process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.KhFallNr == caseIdHospital).ConfigureAwait(false);
        var tenant = FindTenantConfig(process?.KhIkNummer);
        // Fails only when FindTenantConfig finds nothing, which happens when the tenant has no
        // configuration at all.
        return tenant == null
            ? new LeMaxUploadSizeResponse { Success = false, ErrorMessage = "Für den Mandanten ist kein LE-Portal konfiguriert!" }
            : new LeMaxUploadSizeResponse { Success = true, MaxUploadSize = tenant.MaxUploadSize };
    }

    [HttpGet("IsProcessLocked")]
    public async Task<LeProcessLockedResponse> IsProcessLocked([FromQuery] string processId)
    {
        if (!InitializeDatabaseConnection())
        {
            // A failed connection is reported through its own locked state rather than through a
            // message.
            return new LeProcessLockedResponse { Success = false, ProcessLockedState = ProcessLockedState.InvalidDatabaseConnection };
        }

        var process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(p => p.VorgangsId == processId).ConfigureAwait(false);
        // The patterns are tried from top to bottom and the first match wins. A deleted process
        // reports Deleted even when it is also finished, locked or overdue. Finished returns
        // AbschlussAm and LockedByDate returns GesperrtAm. A deadline counts only when it lies
        // before the local current time, and then it is returned as the date.
        var (state, date) = process switch
        {
            null => (ProcessLockedState.NoLeProcessExists, (DateTime?)null),
            { VorgangsStatus: "GELOESCHT" } => (ProcessLockedState.Deleted, null),
            { BearbeitungsStatus: "ABGESCHLOSSEN" } => (ProcessLockedState.Finshed, process.AbschlussAm),
            { GesperrtAm: not null } => (ProcessLockedState.LockedByDate, process.GesperrtAm),
            { VorgangsFristEnde: { } deadline } when deadline < DateTime.Now => (ProcessLockedState.DeadlineExceeded, deadline),
            _ => (ProcessLockedState.NoLock, null)
        };
        return new LeProcessLockedResponse { Success = true, ProcessLockedState = state, LockedByDate = date };
    }

    /// <summary>
    /// Stores a document for a process: the file under the tenant's storage path, named as the
    /// LE side names its documents (FileHelper.GetEncryptedHlicFileName, under the client's
    /// document id), a data row that UploadService sends to the portal (held back as LOCKED until
    /// UnlockDocuments when lockFile is set) and its description row, with the client's mime type
    /// (UploadService takes the extension from it when the file name has none).
    /// </summary>
    [HttpPost("UploadFile")]
    [DisableRequestSizeLimit]
    [RequestFormLimits(ValueLengthLimit = int.MaxValue, MultipartBodyLengthLimit = long.MaxValue)]
    public async Task<LeUploadFileResponse> UploadFile([FromQuery] int complaintId, [FromQuery] bool lockFile)
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        // Starts as a failure; Success is set at the end from whether any file was stored.
        var response = new LeUploadFileResponse { Success = false };
        // The document metadata arrives as JSON in the form field "document" and the files as form
        // files; a null result ends the call below.
        var document = JsonConvert.DeserializeObject<LeDocument>(Request.Form["document"].ToString());
        // The storage root comes from the tenant's global configuration. Without it nothing can be
        // written, and the failed response is returned.
        var storagePath = Configuration.GetGlobalTenantConfig(DbTenant, Logger)?.CommonStoragePath;
        // The payload is checked before InitializeDatabaseConnection, so a missing document never
        // opens the connection.
        if (document == null || !InitializeDatabaseConnection() || string.IsNullOrEmpty(storagePath))
        {
            return response;
        }

        // CreateDirectory returns the folder when it already exists, so the LePortal subfolder is
        // created on the first upload and reused afterwards.
        var folder = Directory.CreateDirectory(Path.Combine(storagePath, "LePortal")).FullName;
        foreach (var file in Request.Form.Files)
        {
            // The client's DocumentId is used when it is given. Otherwise each file gets a fresh
            // GUID written as 32 hex digits without hyphens (format N).
            var documentId = string.IsNullOrEmpty(document.DocumentId) ? Guid.NewGuid().ToString("N") : document.DocumentId;
            // A missing VorgangsId is passed to the name helper as an empty string.
            var path = Path.Combine(folder, Common.Helper.FileHelper.GetEncryptedHlicFileName(documentId, document.VorgangsId ?? string.Empty));
            // File.Create overwrites a file of the same name. The block closes the file before the
            // rows that point to it are saved.
            await using (var target = System.IO.File.Create(path))
            {
                await file.CopyToAsync(target).ConfigureAwait(false);
            }

            var state = lockFile ? LockedUploadState : UploadingState;
            Database.tEvraraLEDocumentData.Add(new tEvraraLEDocumentData { DocumentId = documentId, DocumentPath = path, LEPortalStatus = state });
            // OriginalFileName and OriginalFileExtension always come from the uploaded file, while
            // DocumentName prefers the client's Name. MimeType is taken from the client's value
            // first, then from the request's content type, then from the file name.
            Database.tEvraraLEDocumentDescription.Add(new tEvraraLEDocumentDescription
            {
                documentId = documentId,
                VorgangsId = document.VorgangsId ?? string.Empty,
                ComplaintID = complaintId,
                CreateDate = DateTime.Now,
                DocumentName = document.Name ?? file.FileName,
                DocumentDescription = document.Description,
                DocumentType = document.DocumentType,
                DocumentKind = document.DocumentKindID,
                DocumentSize = (int)file.Length,
                FolderID = document.FolderId,
                OriginalFileName = file.FileName,
                OriginalFileExtension = Path.GetExtension(file.FileName),
                MimeType = document.MimeType ?? (string.IsNullOrEmpty(file.ContentType) ? IxrovoFileHelper.GetMimeType(file.FileName) : file.ContentType),
                Filelocation = path,
                UploadBy = document.UploadedBy,
                Ursprung = document.AttachedBy.ToString(),
                IsScan = document.IsScan,
                IsUserAttached = true,
                KdlTypeId = document.KdlTypeId,
                KdlTypeExtId = document.KdlTypeExtId
            });
            // Saved per file, so files stored earlier stay stored even if a later file fails.
            await Database.SaveChangesAsync().ConfigureAwait(false);

            // The answer echoes the stored path, once as DocumentPath and once as FileLocation,
            // together with the upload state of each file.
            response.UpdatedFiles.Add(new LeUploadedFile
            {
                Success = true,
                DocumentId = documentId,
                DocumentPath = path,
                FileLocation = path,
                DocumentDescription = document.Description,
                LePortalStatus = state,
                VorgangsTyp = document.VorgangsTyp,
                AttachedByUserName = await GetUserName(document.AttachedBy).ConfigureAwait(false),
                DataSizeKb = Document.GetDataSizeKb((int)file.Length)
            });
        }

        // A form without files leaves UpdatedFiles empty and returns Success false.
        response.Success = response.UpdatedFiles.Count > 0;
        return response;
    }

    /// <summary>
    /// Updates a stored document's description row from the client's document, replaces its stored
    /// file when one comes, and answers the stored document as getLeDocuments lists it.
    /// </summary>
    [HttpPost("UpdateDocument")]
    [DisableRequestSizeLimit]
    [RequestFormLimits(ValueLengthLimit = int.MaxValue, MultipartBodyLengthLimit = long.MaxValue)]
    public async Task<LeDocument> UpdateDocument()
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        var document = JsonConvert.DeserializeObject<LeDocument>(Request.Form["document"].ToString());
        // Null is returned both for a payload that deserializes to null and for a failed
        // connection.
        if (document == null || !InitializeDatabaseConnection())
        {
            return null;
        }

        // Only an existing description row can be updated; an unknown DocumentId returns null.
        var description = await Database.tEvraraLEDocumentDescription.FirstOrDefaultAsync(d => d.documentId == document.DocumentId).ConfigureAwait(false);
        if (description == null)
        {
            return null;
        }

        // Each listed field is overwritten with the client's value, including nulls. VorgangsId,
        // CreateDate and the upload fields keep their stored values.
        description.DocumentName = document.Name;
        description.DocumentDescription = document.Description;
        description.DocumentType = document.DocumentType;
        description.DocumentKind = document.DocumentKindID;
        description.FolderID = document.FolderId;
        description.IsScan = document.IsScan;
        description.KdlTypeId = document.KdlTypeId;
        description.KdlTypeExtId = document.KdlTypeExtId;
        description.Document_Title_extension = document.Document_Title_extension;
        description.ModifiedBy = document.ModifiedBy;
        var data = await Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DocumentId == document.DocumentId).ConfigureAwait(false);
        // The first form file, if there is one, replaces the stored file in place at the existing
        // DocumentPath. Without a data row or a path, the new file is ignored and only the
        // description changes.
        if (Request.Form.Files.FirstOrDefault() is { } file && !string.IsNullOrEmpty(data?.DocumentPath))
        {
            await using (var target = System.IO.File.Create(data.DocumentPath))
            {
                await file.CopyToAsync(target).ConfigureAwait(false);
            }

            // Only the size follows the new file; the original name, the extension and the mime
            // type keep their stored values.
            description.DocumentSize = (int)file.Length;
        }

        await Database.SaveChangesAsync().ConfigureAwait(false);
        // The hospital case number of the document's process is looked up because GetLeDocuments
        // lists documents by case.
        var caseIdHospital = await Database.tEvraraLEProcess.Where(p => p.VorgangsId == description.VorgangsId).Select(p => p.KhFallNr).FirstOrDefaultAsync().ConfigureAwait(false);
        // Runs the GetLeDocuments listing for the whole case and picks this document out of it, so
        // the answer has the listing's shape. The result is null when the listing does not contain
        // the document.
        return await GetLeDocuments(new DocumentsRequest { CaseIdHospital = caseIdHospital }).FirstOrDefaultAsync(d => d.DocumentId == description.documentId).ConfigureAwait(false);
    }

    /// <summary>
    /// Releases documents stored with lockFile for the upload to the portal.
    /// </summary>
    [HttpPost("UnlockDocuments")]
    public async Task<bool> UnlockDocuments([FromQuery] int uploadingUserId, [FromBody] IList<LeDocument> documents)
    {
        if (!InitializeDatabaseConnection())
        {
            return false;
        }

        // The ids are collected into a list so that EF Core can translate Contains into an IN
        // query.
        var documentIds = documents.Select(d => d.DocumentId).ToList();
        // Only rows that are still LOCKED move to UPLOADING; rows in any other state are left
        // unchanged.
        foreach (var data in Database.tEvraraLEDocumentData.Where(d => documentIds.Contains(d.DocumentId) && d.LEPortalStatus == LockedUploadState))
        {
            data.LEPortalStatus = UploadingState;
        }

        // The uploading user is recorded on every description of the listed documents, whether the
        // document was locked or not.
        foreach (var description in Database.tEvraraLEDocumentDescription.Where(d => documentIds.Contains(d.documentId)))
        {
            description.UploadBy = uploadingUserId;
        }

        await Database.SaveChangesAsync().ConfigureAwait(false);
        // Returns true even when none of the listed documents was locked.
        return true;
    }

    /// <summary>
    /// Takes the state of the complaint's LE-portal processes over into the complaint.
    /// </summary>
    [HttpPost("UpdateComplaint")]
    public async Task<LeUpdateComplaintResponse> UpdateComplaint([FromQuery] int complaintId)
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        if (!InitializeDatabaseConnection())
        {
            return new LeUpdateComplaintResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        var complaint = await Database.tEvraraComplaint.FirstOrDefaultAsync(c => c.ComplaintID == complaintId).ConfigureAwait(false);
        if (complaint == null)
        {
            return new LeUpdateComplaintResponse { Success = false, ErrorMessage = $"Beanstandung {complaintId} wurde nicht gefunden!" };
        }

        // The complaint's hospital case numbers; processes of any of them are taken over.
        var caseIds = complaint.GetCleanCaseIDsHospital().ToList();
        var processes = await Database.tEvraraLEProcess.Where(p => caseIds.Contains(p.KhFallNr)).ToListAsync().ConfigureAwait(false);
        foreach (var process in processes)
        {
            // Awaited one at a time, because every call works on the same DbContext, which does
            // not allow parallel operations.
            await LePortalHelper.UpdateComplaintValues(process, complaint, Database, Logger).ConfigureAwait(false);
        }

        // Reports success even when no process matches the case numbers.
        return new LeUpdateComplaintResponse { Success = true };
    }

    /// <summary>
    /// The process of the portal's requirement (LEP_ANFORDERUNG) for one of the hospital case
    /// numbers (separated by comma or semicolon).
    /// </summary>
    [HttpGet("GetRequirementProcessId")]
    public async Task<LeRequirementProcessIdResponse> GetRequirementProcessId([FromQuery] string caseIdsHospital)
    {
        if (!InitializeDatabaseConnection())
        {
            return new LeRequirementProcessIdResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        // Splits on commas and semicolons, trims the parts and drops empty ones: "4711; 4712,,"
        // gives 4711 and 4712. A null input gives no numbers and so no match.
        var caseIds = (caseIdsHospital ?? string.Empty).Split(',', ';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // The stored string of the type is computed before the query, so EF Core compares against
        // a plain parameter.
        var requirement = VorgangsTyp.LepAnforderung.Value();
        // When several requirements match, the one with the newest Createdate wins.
        var process = await Database.tEvraraLEProcess.Where(p => caseIds.Contains(p.KhFallNr) && p.VorgangsTyp == requirement)
            .OrderByDescending(p => p.Createdate).FirstOrDefaultAsync().ConfigureAwait(false);
        return process == null
            ? new LeRequirementProcessIdResponse { Success = false, ErrorMessage = "Es wurde keine Anforderung zu diesem Fall gefunden!" }
            : new LeRequirementProcessIdResponse { Success = true, ProcessId = process.VorgangsId };
    }

    [HttpGet("GetProcessIdList")]
    public async Task<LeProcessIdListResponse> GetProcessIdList([FromQuery] string caseIdHospital)
    {
        if (!InitializeDatabaseConnection())
        {
            return new LeProcessIdListResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        var processes = await Database.tEvraraLEProcess.Where(p => p.KhFallNr == caseIdHospital).ToListAsync().ConfigureAwait(false);
        // Each entry holds VorgangsId, the external process number and the last change:
        // Updatedate, else Createdate, else DateTime.MinValue when both are null.
        return new LeProcessIdListResponse
        {
            Success = true,
            ProcessIds = processes.Select(p => (p.VorgangsId, p.ExterneVorgangsNummer, p.Updatedate ?? p.Createdate ?? DateTime.MinValue)).ToList()
        };
    }

    /// <summary>
    /// The LE dates that LePortalHelper.UpdateComplaintValues takes into the complaint, read from the
    /// case's processes: the receipt of the document request (creation of LEP_ANFORDERUNG), the date
    /// to send the documents by (its deadline) and the receipt of the MD report (creation of LEP_EMIT).
    /// </summary>
    [HttpGet("GetReceiptOfRequestDocumentDate")]
    public IAsyncEnumerable<(DateTime? Date, string? CaseIdHospital)> GetReceiptOfRequestDocumentDate([FromQuery] string caseIdHospital) =>
        GetProcessDates(caseIdHospital, VorgangsTyp.LepAnforderung, p => p.Createdate);

    /// <summary>
    /// Same selection of LEP_ANFORDERUNG processes, but yields their deadline VorgangsFristEnde,
    /// which may be null.
    /// </summary>
    [HttpGet("GetShippingScheduledByDate")]
    public IAsyncEnumerable<(DateTime? Date, string? CaseIdHospital)> GetShippingScheduledByDate([FromQuery] string caseIdHospital) =>
        GetProcessDates(caseIdHospital, VorgangsTyp.LepAnforderung, p => p.VorgangsFristEnde);

    /// <summary>
    /// Creation date of each LEP_EMIT process of the case.
    /// </summary>
    [HttpGet("GetMdReportReceivedOnDate")]
    public IAsyncEnumerable<(DateTime? Date, string? CaseIdHospital)> GetMdReportReceivedOnDate([FromQuery] string caseIdHospital) =>
        GetProcessDates(caseIdHospital, VorgangsTyp.LepEmit, p => p.Createdate);

    /// <summary>
    /// The inspection date as UpdateComplaintValues takes it: of LEP_VBT the last appointment
    /// confirmed in the stored answer, of LEP_UBL the first appointment of the inspection.
    /// </summary>
    [HttpGet("GetExaminationDate")]
    public async IAsyncEnumerable<(DateTime? Date, string? CaseIdHospital)> GetExaminationDate([FromQuery] string caseIdHospital)
    {
        if (!InitializeDatabaseConnection())
        {
            yield break;
        }

        var vbt = VorgangsTyp.LepVbt.Value();
        var ubl = VorgangsTyp.LepUbl.Value();
        // For each LEP_VBT process with a stored answer, the appointment is picked by priority:
        // three if its result is true, else two, else one. When none is confirmed the value is
        // null. For example, results one and three both true yield TerminDreiDat.
        var answered = from p in Database.tEvraraLEProcess.Where(p => p.KhFallNr == caseIdHospital && p.VorgangsTyp == vbt)
            join u in Database.tEvraraLeQuestionUpdate on p.VorgangsId equals u.VorgangsId
            select u.ErgebnisTerminDrei == true ? u.TerminDreiDat : u.ErgebnisTerminZwei == true ? u.TerminZweiDat : u.ErgebnisTerminEins == true ? u.TerminEinsDat : null;
        // For LEP_UBL processes, the first appointment date of each joined inspection row is
        // taken.
        var inspected = from p in Database.tEvraraLEProcess.Where(p => p.KhFallNr == caseIdHospital && p.VorgangsTyp == ubl)
            join i in Database.tEvraraLeInspection on p.VorgangsId equals i.VorgangsId
            select i.TerminEinsDat;
        // Both queries run separately and the VBT dates come before the UBL dates. Null dates are
        // dropped, so an empty stream means no date was found.
        foreach (var date in (await answered.ToListAsync().ConfigureAwait(false)).Concat(await inspected.ToListAsync().ConfigureAwait(false)).Where(d => d != null))
        {
            yield return (date, caseIdHospital);
        }
    }

    /// <summary>
    /// The receipt of the MD's documents as UpdateComplaintValues takes it: the file receipt
    /// (Dateiquittung.pdf) stored with the case's LEP_ANFORDERUNG.
    /// </summary>
    [HttpGet("GetConfirmationOfMdDocumentsReceivedOnDate")]
    public async IAsyncEnumerable<(DateTime? Date, string? CaseIdHospital, string? ProcessId)> GetConfirmationOfMdDocumentsReceivedOnDate([FromQuery] string caseIdHospital)
    {
        if (!InitializeDatabaseConnection())
        {
            yield break;
        }

        var requirement = VorgangsTyp.LepAnforderung.Value();
        // Any description of a LEP_ANFORDERUNG process whose original file name ends with
        // Dateiquittung.pdf counts. Each one yields its CreateDate with the case number and the
        // process id.
        var receipts = from p in Database.tEvraraLEProcess.Where(p => p.KhFallNr == caseIdHospital && p.VorgangsTyp == requirement)
            join d in Database.tEvraraLEDocumentDescription on p.VorgangsId equals d.VorgangsId
            where d.OriginalFileName != null && d.OriginalFileName.EndsWith("Dateiquittung.pdf")
            select new { d.CreateDate, p.KhFallNr, p.VorgangsId };
        foreach (var receipt in await receipts.ToListAsync().ConfigureAwait(false))
        {
            yield return (receipt.CreateDate, receipt.KhFallNr, receipt.VorgangsId);
        }
    }

    /// <summary>
    /// Stores the hospital's answers to the inspection cases of an LEP_VBT process; the check-in
    /// sends them to the portal (LePortalHelper.CheckInProcess).
    /// </summary>
    [HttpPost("ProcessSaveInspectionCaseData")]
    public async Task<LeBegehungsfallResponse> ProcessSaveInspectionCaseData([FromBody] IList<LeBegehungsfallDTO> cases, [FromQuery] int updatingUserId)
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        if (!InitializeDatabaseConnection())
        {
            return new LeBegehungsfallResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        foreach (var inspectionCase in cases)
        {
            // Updates or inserts per case: a stored row with the same ExtId is reused, otherwise a
            // new row is added and then filled by Map.
            var stored = await Database.tEvraraLeInspectionCase.FirstOrDefaultAsync(c => c.ExtId == inspectionCase.Id).ConfigureAwait(false)
                ?? Database.tEvraraLeInspectionCase.Add(new tEvraraLeInspectionCase()).Entity;
            stored.Map(inspectionCase, true, updatingUserId);
        }

        // All cases are saved in one SaveChangesAsync, which EF Core wraps in a single transaction
        // by default.
        await Database.SaveChangesAsync().ConfigureAwait(false);
        return new LeBegehungsfallResponse { Success = true };
    }

    /// <summary>
    /// Stores the hospital's answer to the appointments of an LEP_VBT process; the check-in sends it
    /// to the portal (LePortalHelper.CheckInProcess).
    /// </summary>
    [HttpPost("InspectionProcessQuestionUpdate")]
    public async Task<LeQuestionUpdateResponse> InspectionProcessQuestionUpdate([FromBody] LeQuestionUpdateRequest request)
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        if (!InitializeDatabaseConnection())
        {
            return new LeQuestionUpdateResponse { Success = false, ErrorMessage = InvalidTenant };
        }

        // One answer row per VorgangsId: the stored row is reused, or a new row is added when none
        // exists.
        var stored = await Database.tEvraraLeQuestionUpdate.FirstOrDefaultAsync(u => u.VorgangsId == request.VorgangsId).ConfigureAwait(false)
            ?? Database.tEvraraLeQuestionUpdate.Add(new tEvraraLeQuestionUpdate()).Entity;
        stored.Map(request, true);
        await Database.SaveChangesAsync().ConfigureAwait(false);
        return new LeQuestionUpdateResponse { Success = true };
    }

    /// <summary>
    /// Whether the portal's sign-in takes the client of each IK of the database tenant (a token is
    /// issued for it).
    /// </summary>
    [HttpGet("CaldaVexAuthorize")]
    public async Task<CaldaVexAuthorizeResponse> CaldaVexAuthorize([FromQuery] string dbTentant)
    {
        var response = new CaldaVexAuthorizeResponse();
        // Uses the tenant named in the query (dbTentant), not the session's DbTenant, and opens no
        // database connection. A null tenant list counts as no tenants.
        foreach (var tenant in Configuration.GetTenants(dbTentant, Logger) ?? new List<TenantConfig>())
        {
            // A token is requested for each configured IK in turn. A null token is recorded as a
            // refused sign-in for that IK, and the loop goes on.
            var token = await ElveriaTokenService.Instance.GetTokenAsync(Configuration.ElveriaAuthUrl, tenant.ElveriaClientId, tenant.ElveriaClientSecret, Logger).ConfigureAwait(false);
            response.AddTenant(CaldaVexAuthorizeTenant.Create(tenant.Ik, token != null, token == null ? "Das LE-Portal hat die Anmeldung abgelehnt!" : null));
        }

        // Success means that at least one IK was tried, not that all were accepted; the per-IK
        // entries carry the outcome.
        response.Success = response.Tenants.Count > 0;
        response.ErrorMessage = response.Success ? null : "Für den Mandanten ist kein LE-Portal konfiguriert!";
        return response;
    }

    private void LogError(Exception e) => LogError(e, e.Message);

    private ProcessStateResult GetProcessStateResult(CaseProcessState state, int abrechnungsart) =>
        new() { CaseProcessState = state, Abrechnungsart = abrechnungsart };

    /// <summary>
    /// Shared by the three date routes. It loads every process of the case with the given type and
    /// yields the selected date, which may be null, with the case number.
    /// </summary>
    private async IAsyncEnumerable<(DateTime? Date, string? CaseIdHospital)> GetProcessDates(string caseIdHospital, VorgangsTyp type, Func<tEvraraLEProcess, DateTime?> date)
    {
        if (!InitializeDatabaseConnection())
        {
            yield break;
        }

        var typeValue = type.Value();
        // The rows are loaded before the selector runs, because a compiled Func cannot be
        // translated into SQL.
        foreach (var process in await Database.tEvraraLEProcess.Where(p => p.KhFallNr == caseIdHospital && p.VorgangsTyp == typeValue).ToListAsync().ConfigureAwait(false))
        {
            yield return (date(process), process.KhFallNr);
        }
    }

    /// <summary>
    /// Returns the configuration whose Ik equals the given IK, else the tenant's first
    /// configuration, else null when none exists. For example, with IKs A and B configured, ik C
    /// gives A's configuration.
    /// </summary>
    private TenantConfig? FindTenantConfig(string? ik)
    {
        var tenants = Configuration.GetTenants(DbTenant, Logger) ?? new List<TenantConfig>();
        return tenants.FirstOrDefault(t => t.Ik == ik) ?? tenants.FirstOrDefault();
    }

    /// <summary>
    /// Builds the portal client from the configuration that FindTenantConfig picks for the
    /// process's IK. It passes the Worker's assembly version and the name LePortalController, and
    /// it returns null when the tenant has no configuration.
    /// </summary>
    private ElveriaClient? CreateClient(tEvraraLEProcess process)
    {
        var tenant = FindTenantConfig(process.KhIkNummer);
        return tenant == null
            ? null
            : ElveriaUtils.CreateElveriaClient(Configuration, tenant, Logger, typeof(Program).Assembly.GetName().Version, "LePortalController");
    }
}
