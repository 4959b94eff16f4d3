/*
 * Serves an HTTP API over a tenant database for a case's documents: listing them, streaming their
 * bytes, replacing or adding stored files, registering mail attachments and removing documents.
 * Each action pushes an Instance log property and calls InitializeDatabaseConnection from the base
 * class, and skips its work when that returns false. List merges three sources in a fixed order:
 * MBEG documents from MdMessageController, KAIN/INKA messages from the injected repository, then
 * tEvraraDocument rows, filtered by the requested folder type. Uploads are written to a staging
 * path and compressed with FtsFileHelper.CompressFile, keyed by the complaint ID or by a QUAMERA
 * transfer's NLFD. Content reverses this by decompressing with the same key before streaming.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Database.Tables;

using Newtonsoft.Json;

using Serilog.Context;

using FtsFileHelper = Torrador.FileTransfer.Service.Common.Helper.FileHelper;
using IxrovoFileHelper = Torrador.IXROVO.Common.Helper.FileHelper;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    /// <summary>
    /// Routes resolve to api/File/&lt;action&gt; in the API area; BaseController supplies Database,
    /// Configuration, Logger, DbTenant and the LogError/LogWarning helpers that every action here
    /// relies on.
    /// </summary>
    [Area("API")]
    [Route("api/[controller]")]
    public class FileController : BaseController
    {
        /// <summary>
        /// Source of KAIN and INKA messages, queried per tenant and case number; only
        /// GetKainMessages reads it.
        /// </summary>
        private readonly IRepositoryKAIN_INKA _repositoryKainInka;

        /// <summary>
        /// Every dependency except the KAIN/INKA repository is handed straight to BaseController,
        /// so this class keeps just the repository as its own state.
        /// </summary>
        public FileController(IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager, IRepositoryKAIN_INKA repositoryKainInka, IServiceProvider serviceProvider, ILogger<FileController> logger)
            : base(serviceProvider, database, configuration, configManager, logger)
        {
            _repositoryKainInka = repositoryKainInka;
        }

        /// <summary>
        /// Sets a Cache-Control header that lets any cache keep the list for 10 seconds, so a
        /// client may see a list that lags a recent Add, Update or Remove by up to that long.
        /// </summary>
        [HttpPost("List")]
        [ResponseCache(Duration = 10, Location = ResponseCacheLocation.Any)]
        public IAsyncEnumerable<Document> List([FromBody] DocumentsRequest request)
        {
            // Passes the lazy ListInt sequence to WrapWithTryCatch together with a d != null
            // predicate and LogError; ListInt does no work, not even the database check, until the
            // caller starts enumerating.
            return AsyncEnumerableExtensions.WrapWithTryCatch(ListInt(request), null, d => d != null, LogError);
        }

        /// <summary>
        /// Async iterator that yields in three phases: MBEG documents, then KAIN/INKA messages,
        /// then stored documents. Each phase runs only when FolderIdTypes selects it, and
        /// ContentsOverview selects all three, so an overview request mixes every source in this
        /// order.
        /// </summary>
        private async IAsyncEnumerable<Document> ListInt([FromBody] DocumentsRequest request)
        {
            // The log property stays pushed for the whole enumeration, so it remains on the log
            // context until the consumer finishes or disposes the iterator.
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                // When the tenant database cannot be prepared the stream simply ends empty rather
                // than throwing to the client.
                if (!InitializeDatabaseConnection())
                {
                    yield break;
                }

                // Example: FolderIdTypes.MBEG takes this branch, skips the KAIN/INKA branch, and
                // the final query then keeps only rows whose FolderID equals
                // (int)FolderIdTypes.MBEG.
                if (request.FolderIdTypes is FolderIdTypes.ANFM_MBEG or FolderIdTypes.ANFM or FolderIdTypes.MBEG or FolderIdTypes.ContentsOverview)
                {
                    // MBEG documents are yielded first; GetMbegDocument receives the shared
                    // Database context and the case id from the request.
                    await foreach (Document mbegDocument in MdMessageController.GetMbegDocument(Database, request.CaseIdHospital).ConfigureAwait(false))
                    {
                        yield return mbegDocument;
                    }
                }

                // The KAIN name is kept for KAIN messages; for every other type the Name set in
                // the initializer is replaced further down.
                string kainName = "Eingangsnachricht von der Krankenkasse (KAIN)";
                string inkaName = "Ausgangsnachricht von der Krankenkasse (INKA)";

                if (request.FolderIdTypes is FolderIdTypes.KAIN_INKA or FolderIdTypes.KAIN or FolderIdTypes.INKA or FolderIdTypes.ContentsOverview)
                {
                    // RefreshKAIN is forwarded as forceRefresh to the repository for each case
                    // number that matches the case id.
                    foreach (KAIN_INKA_Message message in GetKainMessages(request.CaseIdHospital, request.RefreshKAIN))
                    {
                        // NachrTyp is compared exactly, so a type other than the literal KAIN or
                        // INKA falls to the final else branch and is shown under its raw type
                        // name.
                        bool isKain = message.NachrTyp == "KAIN";
                        bool isInka = message.NachrTyp == "INKA";

                        // A message is skipped only when a single type was requested and the
                        // message is not that type; KAIN_INKA and ContentsOverview keep both.
                        // Example: FolderIdTypes.INKA with a KAIN message gives isInka false, the
                        // second clause is true, and the message is skipped.
                        if (request.FolderIdTypes != FolderIdTypes.KAIN_INKA
                            && (request.FolderIdTypes == FolderIdTypes.KAIN && !isKain || request.FolderIdTypes == FolderIdTypes.INKA && !isInka))
                        {
                            continue;
                        }

                        // Messages have no stored file, so Size and AttachedBy are 0, the user
                        // name is whatever GetUserName returns for id 0, and DocumentId carries
                        // NachrNr as text rather than a tEvraraDocument id.
                        Document document = new Document
                        {
                            AttachedOn = message.ErstellDat,
                            Description = string.Empty,
                            Name = $"({message.NachrNr}) {(isKain ? kainName : inkaName)}",
                            Size = 0,
                            DocumentId = message.NachrNr.ToString(),
                            AttachedBy = 0,
                            AttachedByUserName = await GetUserName(0).ConfigureAwait(false)
                        };

                        // FolderId is assigned only for KAIN and INKA, so a message of any other
                        // type keeps whatever FolderId a new Document starts with.
                        if (isKain)
                        {
                            document.Description = "Eingang einer PrüfvV-Nachricht von der Krankenkasse (KAIN)";
                            document.IsKAIN = true;
                            document.FolderId = (int)FolderIdTypes.KAIN;
                        }
                        else if (isInka)
                        {
                            document.IsINKA = true;
                            document.FolderId = (int)FolderIdTypes.INKA;

                            // Each INKA delivery state picks its own name and description; the two
                            // error states put a FEHLER prefix into the name, and any state not
                            // listed falls to default and is described as imported.
                            switch (message.MsgState)
                            {
                                case INKAMsgState.Sent:
                                    document.Name = $"({message.NachrNr}) Ausgangsnachricht an die Krankenkasse (INKA)";
                                    document.Description = "Versendete PrüfvV-Nachricht an die Krankenkasse (INKA)";
                                    break;
                                case INKAMsgState.Scheduled:
                                    document.Name = $"({message.NachrNr}) Ausgangsnachricht an die Krankenkasse (INKA)";
                                    document.Description = "Vorgemerkte PrüfvV-Nachricht an die Krankenkasse (INKA)";
                                    break;
                                case INKAMsgState.ExchangeDirectoryError:
                                    document.Name = $"({message.NachrNr}) FEHLER Ausgangsnachricht an die Krankenkasse (INKA) ";
                                    document.Description = "Nicht gesendete PrüfvV-Nachricht, bitte überprüfen Sie Ihr INKA - Austauschverzeichnis!";
                                    break;
                                case INKAMsgState.WebserviceError:
                                    document.Name = $"({message.NachrNr}) FEHLER Ausgangsnachricht an die Krankenkasse (INKA) ";
                                    document.Description = "Nicht gesendete PrüfvV-Nachricht, bitte überprüfen Sie Ihr Konfiguration zum Webservice von RZV!";
                                    break;
                                case INKAMsgState.Sending:
                                    document.Name = $"({message.NachrNr}) Ausgangsnachricht an die Krankenkasse (INKA)";
                                    document.Description = "PrüfvV-Nachricht an die Krankenkasse (INKA) wird versendet ...";
                                    break;
                                default:
                                    document.Name = $"({message.NachrNr}) Ausgangsnachricht an die Krankenkasse (INKA)";
                                    document.Description = "Importierte PrüfvV-Nachricht an die Krankenkasse (INKA)";
                                    break;
                            }
                        }
                        else
                        {
                            // Types other than KAIN and INKA get their raw NachrTyp as name and
                            // keep the empty description from the initializer.
                            document.Name = message.NachrTyp;
                        }

                        yield return document;
                    }
                }

                // The query is only built here and runs when enumerated below; tEvraraUser is
                // included because AttachedByUserName reads its FullName. Rows whose IsDeleted is
                // true are excluded, which is how the soft delete in Remove hides documents.
                IQueryable<tEvraraDocument> documents = Database.tEvraraDocument
                    .Include(d => d.tEvraraUser)
                    .Where(d => request.CaseIdHospital == d.CaseIdHospital && d.IsDeleted != true);

                // Rows stream from the database one at a time; the folder filter below is applied
                // in memory to each streamed row, not in the SQL.
                await foreach (tEvraraDocument doc in documents.AsAsyncEnumerable().ConfigureAwait(false))
                {
                    // ContentsOverview keeps every folder; any other value must equal the row's
                    // FolderID exactly, compared as the enum's integer value.
                    if (request.FolderIdTypes != FolderIdTypes.ContentsOverview && doc.FolderID != (int)request.FolderIdTypes)
                    {
                        continue;
                    }

                    MailMetadata mailMetadata = null;

                    // Only email documents get MailMetadata; when no metadata row exists the
                    // document is still returned with MailMetadata left null.
                    if (doc.IsEmail.GetValueOrDefault(false))
                    {
                        tEvraraMailMetadata metadata = await Database.tEvraraMailMetadata.FirstOrDefaultAsync(m => m.DocumentID == doc.DocumentID).ConfigureAwait(false);
                        if (metadata != null)
                        {
                            // Recipient and attachment lists stay null until a matching entry
                            // exists, so a mail with no Cc recipients has RecipientsCc null rather
                            // than an empty list.
                            mailMetadata = new MailMetadata { Subject = metadata.Subject };

                            // The same recipient link collection is filtered three times by
                            // RecipientType to split the addresses into To, Cc and Bcc.
                            foreach (tEvraraMailMetaData_Recipients recipient in metadata.MetaData_Recipients.Where(r => r.RecipientType == RecipientType.To))
                            {
                                mailMetadata.RecipientsTo ??= new List<string>();
                                mailMetadata.RecipientsTo.Add(recipient.tEvraraMailRecipients.MailAddress);
                            }

                            foreach (tEvraraMailMetaData_Recipients recipient in metadata.MetaData_Recipients.Where(r => r.RecipientType == RecipientType.Cc))
                            {
                                mailMetadata.RecipientsCc ??= new List<string>();
                                mailMetadata.RecipientsCc.Add(recipient.tEvraraMailRecipients.MailAddress);
                            }

                            foreach (tEvraraMailMetaData_Recipients recipient in metadata.MetaData_Recipients.Where(r => r.RecipientType == RecipientType.Bcc))
                            {
                                mailMetadata.RecipientsBcc ??= new List<string>();
                                mailMetadata.RecipientsBcc.Add(recipient.tEvraraMailRecipients.MailAddress);
                            }

                            // Attachments and AttachmentIDs are appended together, so position i
                            // in one list always describes the same attachment as position i in
                            // the other.
                            foreach (tEvraraMailMetaData_Attachments metadataAttachment in metadata.MetaData_Attachments)
                            {
                                mailMetadata.Attachments ??= new List<MailAttachment>();
                                mailMetadata.AttachmentIDs ??= new List<int>();

                                // IsFileSystem is the inverse of IsComplaint with null read as
                                // true, so an attachment with no IsComplaint value counts as a
                                // complaint attachment, not a file on disk.
                                MailAttachment mailAttachment = new MailAttachment
                                {
                                    Filename = metadataAttachment.tEvraraMailAttachment.FileName,
                                    Path = metadataAttachment.tEvraraMailAttachment.OriginalPath,
                                    IsFileSystem = !metadataAttachment.tEvraraMailAttachment.IsComplaint.GetValueOrDefault(true)
                                };

                                // A complaint attachment that points at a document gets that
                                // document's summary embedded, built with the same field mapping
                                // as the documents yielded below.
                                if (!mailAttachment.IsFileSystem && metadataAttachment.tEvraraMailAttachment.DocumentId.HasValue)
                                {
                                    tEvraraDocument complaintDocument = metadataAttachment.tEvraraMailAttachment.tEvraraDocument;
                                    mailAttachment.ComplaintDocument = new Document
                                    {
                                        Name = complaintDocument.Name,
                                        Description = complaintDocument.Description,
                                        DocumentId = complaintDocument.DocumentID.ToString(),
                                        AttachedOn = complaintDocument.AttachedOn,
                                        AttachedBy = complaintDocument.AttachedBy,
                                        AttachedByUserName = complaintDocument.tEvraraUser.FullName,
                                        Size = complaintDocument.DataSize,
                                        FolderId = complaintDocument.FolderID,
                                        IsPhoneNotice = complaintDocument.IsPhoneNotice.GetValueOrDefault(),
                                        IsEmail = complaintDocument.IsEmail.GetValueOrDefault(),
                                        IsQUAMERA = complaintDocument.IsQUAMERA.GetValueOrDefault(),
                                        IsScan = complaintDocument.IsScan.GetValueOrDefault(),
                                        FilePath = complaintDocument.DocumentPath
                                    };
                                }

                                mailMetadata.Attachments.Add(mailAttachment);
                                mailMetadata.AttachmentIDs.Add(metadataAttachment.AttachmentId);
                            }
                        }
                    }

                    // Stored documents also carry CaseIdHospital and ModifiedBy, which the
                    // KAIN/INKA entries built above do not set.
                    yield return new Document
                    {
                        Name = doc.Name,
                        Description = doc.Description,
                        DocumentId = doc.DocumentID.ToString(),
                        AttachedOn = doc.AttachedOn,
                        AttachedBy = doc.AttachedBy,
                        AttachedByUserName = doc.tEvraraUser.FullName,
                        Size = doc.DataSize,
                        FolderId = doc.FolderID,
                        IsPhoneNotice = doc.IsPhoneNotice.GetValueOrDefault(),
                        IsEmail = doc.IsEmail.GetValueOrDefault(),
                        IsQUAMERA = doc.IsQUAMERA.GetValueOrDefault(),
                        IsScan = doc.IsScan.GetValueOrDefault(),
                        FilePath = doc.DocumentPath,
                        MailMetadata = mailMetadata,
                        CaseIdHospital = doc.CaseIdHospital,
                        ModifiedBy = doc.ModifiedBy
                    };
                }
            }
        }

        /// <summary>
        /// Returns one document's bytes, trying in order: bytes held in tEvraraDocumentData, a
        /// QUAMERA file decompressed with its transfer's NLFD, a compressed file decompressed with
        /// ComplaintID, then the file at DocumentPath as it is. Any missing row, path or file
        /// yields 204 No Content rather than an error status, and the 60 second cache header lets
        /// caches keep serving old bytes for a minute after an Update.
        /// </summary>
        [HttpPost("Content")]
        [ResponseCache(Duration = 60, Location = ResponseCacheLocation.Any)]
        public async Task<IActionResult> Content([FromQuery] int documentId)
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                if (!InitializeDatabaseConnection())
                {
                    return NoContent();
                }

                // tEvraraDocumentData is included so bytes stored in the database can be served
                // without a second query.
                tEvraraDocument doc = await Database.tEvraraDocument
                    .Include(d => d.tEvraraDocumentData)
                    .FirstOrDefaultAsync(d => d.DocumentID == documentId)
                    .ConfigureAwait(false);

                // An unknown documentId answers 204 No Content rather than 404.
                if (doc == null)
                {
                    return NoContent();
                }

                // Bytes held in the database take precedence over any file, even when DocumentPath
                // also points to one; the MIME type is derived from the document name.
                if (doc.tEvraraDocumentData?.Data != null)
                {
                    return new FileStreamResult(new MemoryStream(doc.tEvraraDocumentData.Data), IxrovoFileHelper.GetMimeType(doc.Name));
                }

                // IsQUAMERA is nullable here, so only an explicit true takes this branch; null or
                // false continue to the compression check.
                if (doc.IsQUAMERA == true)
                {
                    // The transfer row supplies NLFD, which is the key passed to DecompressFiles
                    // for this document and must match the key Update compressed it with.
                    tEvraraQUAMERATransfer quameraTransfer = await Database.tEvraraQUAMERATransfer.FirstOrDefaultAsync(t => t.DocumentID == documentId).ConfigureAwait(false);
                    if (quameraTransfer == null)
                    {
                        return NoContent();
                    }

                    if (string.IsNullOrEmpty(doc.DocumentPath))
                    {
                        return NoContent();
                    }

                    if (!System.IO.File.Exists(doc.DocumentPath))
                    {
                        return NoContent();
                    }

                    // Only the first stream from DecompressFiles is used because the method
                    // returns inside the loop; if the sequence yields nothing, control falls
                    // through to the IsCompressed checks below.
                    await foreach (Stream stream in FtsFileHelper.DecompressFiles(doc.DocumentPath, quameraTransfer.NLFD, Logger, Configuration.TempDirectory).ConfigureAwait(false))
                    {
                        if (stream == null)
                        {
                            return NoContent();
                        }

                        // Cleanup is registered to run after the response has been sent, because
                        // the stream must stay open while FileStreamResult copies it to the
                        // client.
                        HttpContext.Response.OnCompleted(state =>
                        {
                            if (state is not ValueTuple<Stream, string> tempFile)
                            {
                                return Task.CompletedTask;
                            }

                            try
                            {
                                tempFile.Item1.Dispose();
                                System.IO.File.Delete(tempFile.Item2);
                            }
                            catch (Exception ex)
                            {
                                Logger.LogWarning(ex, "Unable to delete temporary file. {File}", tempFile.Item2);
                            }

                            return Task.CompletedTask;
                        }, stream);

                        // The MIME type here comes from the full document name, whereas the
                        // compressed branch below passes only the name's extension.
                        return new FileStreamResult(stream, IxrovoFileHelper.GetMimeType(doc.Name));
                    }
                }

                // Compressed files are keyed by ComplaintID as text, so a compressed document
                // without a ComplaintID cannot be decompressed and gets 204.
                if (doc.IsCompressed)
                {
                    if (!doc.ComplaintID.HasValue)
                    {
                        return NoContent();
                    }

                    if (string.IsNullOrEmpty(doc.DocumentPath))
                    {
                        return NoContent();
                    }

                    if (!System.IO.File.Exists(doc.DocumentPath))
                    {
                        return NoContent();
                    }

                    try
                    {
                        // DecompressFiles receives TempDirectory as its working location, so the
                        // directory is created first when absent.
                        if (!Directory.Exists(Configuration.TempDirectory))
                        {
                            Directory.CreateDirectory(Configuration.TempDirectory);
                        }

                        await foreach (Stream stream in FtsFileHelper.DecompressFiles(doc.DocumentPath, doc.ComplaintID.Value.ToString(), Logger, Configuration.TempDirectory).ConfigureAwait(false))
                        {
                            if (stream == null)
                            {
                                return NoContent();
                            }

                            // Content-Length is taken from the decompressed stream, so that stream
                            // must report a Length, which a .NET Stream does only when it supports
                            // seeking.
                            Response.ContentLength = stream.Length;

                            // Disposal of the decompressed stream is deferred to the end of the
                            // response, like the QUAMERA branch above.
                            HttpContext.Response.OnCompleted(async state =>
                            {
                                if (state is not Stream decompressedStream)
                                {
                                    return;
                                }

                                try
                                {
                                    decompressedStream.Dispose();
                                    await decompressedStream.DisposeAsync().ConfigureAwait(false);
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogWarning(ex, "Unable to dispose.");
                                }
                            }, stream);

                            return new FileStreamResult(stream, IxrovoFileHelper.GetMimeType(Path.GetExtension(doc.Name) ?? string.Empty));
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the decompression block, including one raised while
                        // reading the first stream, falls back to sending the stored file
                        // undecompressed under the MIME type of the full name.
                        Logger.LogError("FileController.Content() unable to decompress file, maybe extracted by old documentExtractor. Try to return without decompressing!");
                        return new FileStreamResult(System.IO.File.OpenRead(doc.DocumentPath), IxrovoFileHelper.GetMimeType(doc.Name ?? string.Empty));
                    }

                    // Reached only when DecompressFiles yields no stream at all without throwing.
                    return NoContent();
                }

                // Plain, uncompressed files: both checks guard File.OpenRead, which would
                // otherwise throw for an empty or missing path.
                if (string.IsNullOrEmpty(doc.DocumentPath))
                {
                    return NoContent();
                }

                if (!System.IO.File.Exists(doc.DocumentPath))
                {
                    return NoContent();
                }

                // FileStreamResult disposes the stream after writing it, so no completion callback
                // is needed for this FileStream.
                return new FileStreamResult(System.IO.File.OpenRead(doc.DocumentPath), IxrovoFileHelper.GetMimeType(doc.Name));
            }
        }

        /// <summary>
        /// Changes only Description, Name and IsConfidential of an existing document; the request
        /// document is echoed back on success, and null is returned for any validation failure or
        /// exception.
        /// </summary>
        [HttpPost("UpdateMetaData")]
        public async Task<Document> UpdateMetaData([FromQuery] int changedUserId, [FromBody] Document document)
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                try
                {
                    if (!InitializeDatabaseConnection())
                    {
                        return null;
                    }

                    if (document == null)
                    {
                        return null;
                    }

                    // All four fields are required even though only Name among them is written,
                    // and AttachedBy must be positive. Example: a document with AttachedBy 0
                    // returns null without touching the database.
                    if (!document.AttachedOn.HasValue || string.IsNullOrEmpty(document.Name) || document.AttachedBy <= 0 || string.IsNullOrEmpty(document.DocumentId))
                    {
                        return null;
                    }

                    // DocumentId travels as text in Document, so a value that is not an integer is
                    // rejected here.
                    if (!int.TryParse(document.DocumentId, out int docId))
                    {
                        return null;
                    }

                    tEvraraDocument doc = await Database.tEvraraDocument.FirstOrDefaultAsync(m => m.DocumentID == docId).ConfigureAwait(false);
                    // An unknown id is not treated as an error: SaveChangesAsync still runs with
                    // nothing to save and the request document is returned as if updated.
                    if (doc != null)
                    {
                        doc.Description = document.Description;
                        doc.Name = document.Name;
                        doc.IsConfidential = document.IsConfidential;
                        Database.tEvraraDocument.Update(doc);
                    }

                    await Database.SaveChangesAsync().ConfigureAwait(false);
                    return document;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and turned into null, so the client receives the same
                    // null for invalid input and for failures.
                    LogError(ex, "An error occurred during update document.");
                }

                return null;
            }
        }

        /// <summary>
        /// Replaces the stored files of existing documents. Each uploaded part's FileName must be
        /// the numeric DocumentID; the current file is renamed to .bak, the new bytes are written
        /// and compressed, and the .bak is deleted once the replacement is in place. Size limits
        /// are lifted so large multipart uploads are accepted.
        /// </summary>
        [HttpPost("Update")]
        [DisableRequestSizeLimit]
        [RequestFormLimits(ValueLengthLimit = int.MaxValue, ValueCountLimit = int.MaxValue, MultipartBodyLengthLimit = long.MaxValue)]
        public async Task<UploadFileResponse> Update([FromQuery] int changedUserId, IFormFileCollection files)
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                try
                {
                    // One response collects an entry for each file that was actually replaced;
                    // skipped files leave no trace in it.
                    UploadFileResponse response = new UploadFileResponse();

                    foreach (IFormFile file in files)
                    {
                        // The database check is repeated for every file, and a failure skips that
                        // file instead of aborting the request.
                        if (file.Length < 0 || !InitializeDatabaseConnection())
                        {
                            continue;
                        }

                        // Convert.ToInt32 throws FormatException for a non-numeric file name,
                        // which reaches the catch below and fails the request; files handled
                        // before it keep their changes.
                        int docId = Convert.ToInt32(file.FileName);
                        tEvraraDocument doc = await Database.tEvraraDocument.FirstOrDefaultAsync(d => d.DocumentID == docId).ConfigureAwait(false);
                        if (doc == null || string.IsNullOrEmpty(doc.DocumentPath))
                        {
                            continue;
                        }

                        // The old file is moved aside so it can be restored when saving fails;
                        // File.Move without overwrite throws if a .bak from an earlier attempt is
                        // still there.
                        if (System.IO.File.Exists(doc.DocumentPath))
                        {
                            System.IO.File.Move(doc.DocumentPath, doc.DocumentPath + ".bak");
                            await Task.Delay(200).ConfigureAwait(false);
                        }

                        // QUAMERA documents are compressed with their transfer's NLFD instead of
                        // ComplaintID, the same key Content uses to decompress them.
                        if (doc.IsQUAMERA == true)
                        {
                            tEvraraQUAMERATransfer quameraTransfer = await Database.tEvraraQUAMERATransfer.FirstOrDefaultAsync(t => t.DocumentID == doc.DocumentID).ConfigureAwait(false);
                            if (quameraTransfer != null)
                            {
                                string filePath = doc.DocumentPath;
                                string tmpFilePathQuamera = doc.DocumentPath;
                                // The upload is first written over DocumentPath itself, then
                                // compressed into DocumentPath.tmp, which is moved back onto
                                // DocumentPath.
                                await IxrovoFileHelper.SaveToDisk(tmpFilePathQuamera, file.OpenReadStream(), CancellationToken.None, false, false).ConfigureAwait(false);
                                FtsFileHelper.CompressFile(tmpFilePathQuamera, quameraTransfer.NLFD, filePath + ".tmp", true);
                                System.IO.File.Move(filePath + ".tmp", filePath);
                                await Task.Delay(200).ConfigureAwait(false);
                                // MD5Hash is recomputed from the final compressed file, so it
                                // describes the stored bytes, not the uploaded ones.
                                doc.MD5Hash = IxrovoFileHelper.HashFile(filePath);
                                Database.tEvraraDocument.Update(doc);

                                tEvraraUser changedUser = await Database.tEvraraUser.FirstOrDefaultAsync(u => u.UserID == changedUserId).ConfigureAwait(false);
                                // DataSizeKb is derived from the DataSize column, which this
                                // method leaves unchanged.
                                response.UpdatedFiles.Add(new UploadedFile
                                {
                                    DocumentId = doc.DocumentID.ToString(),
                                    DocumentPath = doc.DocumentPath,
                                    DocumentDescription = doc.Description,
                                    FileLocation = doc.DocumentPath,
                                    UpdatedByUserName = changedUser?.FullName,
                                    DataSizeKb = Document.GetDataSizeKb(doc.DataSize)
                                });

                                // In this branch the .bak is deleted only after the database save
                                // has succeeded.
                                await Database.SaveChangesAsync().ConfigureAwait(false);
                                System.IO.File.Delete(doc.DocumentPath + ".bak");
                            }
                            else if (System.IO.File.Exists(doc.DocumentPath + ".bak"))
                            {
                                // Without a transfer row nothing new is written, and the original
                                // file is moved back from its .bak.
                                System.IO.File.Move(doc.DocumentPath + ".bak", doc.DocumentPath);
                            }
                        }
                        else
                        {
                            // Other documents are staged at DocumentPath.temp and compressed into
                            // DocumentPath keyed by ComplaintID; IsCompressed is set so that
                            // Content will decompress them afterwards.
                            string tmpFilePath = doc.DocumentPath + ".temp";
                            bool saved = await IxrovoFileHelper.SaveToDisk(tmpFilePath, file.OpenReadStream(), CancellationToken.None, true, false).ConfigureAwait(false);
                            if (saved)
                            {
                                FtsFileHelper.CompressFile(tmpFilePath, doc.ComplaintID.ToString(), doc.DocumentPath, true);
                                doc.IsCompressed = true;
                                doc.MD5Hash = IxrovoFileHelper.HashFile(doc.DocumentPath);
                                Database.tEvraraDocument.Update(doc);
                                // Here the .bak is deleted before the database save, unlike the
                                // QUAMERA branch, which deletes it after saving.
                                System.IO.File.Delete(doc.DocumentPath + ".bak");

                                tEvraraUser changedUser = await Database.tEvraraUser.FirstOrDefaultAsync(u => u.UserID == changedUserId).ConfigureAwait(false);
                                response.UpdatedFiles.Add(new UploadedFile
                                {
                                    DocumentId = doc.DocumentID.ToString(),
                                    DocumentPath = doc.DocumentPath,
                                    DocumentDescription = doc.Description,
                                    FileLocation = doc.DocumentPath,
                                    UpdatedByUserName = changedUser?.FullName,
                                    DataSizeKb = Document.GetDataSizeKb(doc.DataSize)
                                });

                                await Database.SaveChangesAsync().ConfigureAwait(false);
                            }
                            else
                            {
                                // When writing the upload fails the backup is restored; if no
                                // original file existed there is no .bak, this Move throws, and
                                // the catch reports failure for the request.
                                System.IO.File.Move(doc.DocumentPath + ".bak", doc.DocumentPath);
                            }
                        }
                    }

                    // An empty upload returns the response without setting Success, while any
                    // non-empty upload reports success even if every file was skipped.
                    if (!files.Any())
                    {
                        return response;
                    }

                    response.Success = true;
                    return response;
                }
                catch (Exception ex)
                {
                    // Any exception discards the partly filled response and reports Success false,
                    // although earlier files in the loop may already have been replaced and saved.
                    LogError("An error occurred during update file. {exception}", ex);
                }

                return new UploadFileResponse { Success = false };
            }
        }

        /// <summary>
        /// Creates new documents from uploaded files plus a JSON Document in the form field
        /// newDocument, which supplies all metadata; each file part provides the bytes and, through
        /// its FileName, a duplicate check. Files are stored under the tenant's CommonStoragePath
        /// with a name from GetEncryptedFtsFileName, compressed with complaintId as key, and email
        /// documents also get metadata, recipients and attachment links.
        /// </summary>
        [HttpPost("Add")]
        [DisableRequestSizeLimit]
        [RequestFormLimits(ValueLengthLimit = int.MaxValue, ValueCountLimit = int.MaxValue, MultipartBodyLengthLimit = long.MaxValue)]
        public async Task<UploadFileResponse> Add([FromQuery] int complaintId, IFormFileCollection files)
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                try
                {
                    Document newDocument = null;
                    // newDocument is read from the request form, so the call must be sent as form
                    // data; without that field the request fails before any file is read.
                    if (Request.Form.TryGetValue("newDocument", out StringValues newDocumentValue))
                    {
                        newDocument = JsonConvert.DeserializeObject<Document>(newDocumentValue);
                    }

                    UploadFileResponse response = new UploadFileResponse();
                    if (newDocument == null)
                    {
                        response.Success = false;
                        return response;
                    }

                    if (!InitializeDatabaseConnection())
                    {
                        response.Success = false;
                        return response;
                    }

                    foreach (IFormFile file in files)
                    {
                        if (file.Length < 0)
                        {
                            continue;
                        }

                        // A part whose FileName equals an existing DocumentID is skipped, so
                        // re-sending a file under an id already stored adds nothing.
                        tEvraraDocument doc = await Database.tEvraraDocument.FirstOrDefaultAsync(d => d.DocumentID.ToString() == file.FileName).ConfigureAwait(false);
                        if (doc != null)
                        {
                            continue;
                        }

                        // The entity is built before the tenant checks below; when those skip the
                        // file, it is discarded without being added. AttachedOn falls back to the
                        // server's local time when the client sends none.
                        doc = new tEvraraDocument
                        {
                            FolderID = newDocument.FolderId,
                            Description = newDocument.Description,
                            IsConfidential = newDocument.IsConfidential,
                            ComplaintID = complaintId,
                            AttachedBy = newDocument.AttachedBy,
                            AttachedOn = newDocument.AttachedOn ?? DateTime.Now,
                            DataSize = newDocument.Size,
                            IsQUAMERA = newDocument.IsQUAMERA,
                            IsEmail = newDocument.IsEmail,
                            IsScan = newDocument.IsScan,
                            IsPhoneNotice = newDocument.IsPhoneNotice,
                            Name = newDocument.Name,
                            CaseIdHospital = newDocument.CaseIdHospital
                        };

                        // The tenant config is fetched for each file; tenants without config are
                        // skipped, and so is every QUAMERA document, so this method does not store
                        // QUAMERA files.
                        GlobalTenantConfig tenantConfig = Configuration.GetGlobalTenantConfig(DbTenant, Logger, null);
                        if (tenantConfig == null || newDocument.IsQUAMERA)
                        {
                            continue;
                        }

                        string fileName = IxrovoFileHelper.GetEncryptedFtsFileName(newDocument.Name, false);
                        // The stored file goes directly under the tenant's CommonStoragePath; an
                        // existing file at that path makes the upload be skipped rather than
                        // overwritten.
                        string filePath = Path.Combine(tenantConfig.CommonStoragePath, fileName);
                        if (System.IO.File.Exists(filePath))
                        {
                            continue;
                        }

                        string tmpFilePath = filePath + ".temp";
                        await IxrovoFileHelper.SaveToDisk(tmpFilePath, file.OpenReadStream(), CancellationToken.None, false, false).ConfigureAwait(false);
                        FtsFileHelper.CompressFile(tmpFilePath, complaintId.ToString(), filePath, true);

                        // DocumentPath and MD5Hash are set only after compression, so the hash
                        // covers the compressed file on disk.
                        doc.DocumentPath = filePath;
                        doc.MD5Hash = IxrovoFileHelper.HashFile(doc.DocumentPath);
                        doc.IsCompressed = true;

                        // The document is saved on its own first so that its generated DocumentID
                        // is available for the mail metadata row.
                        var addedDoc = await Database.tEvraraDocument.AddAsync(doc).ConfigureAwait(false);
                        await Database.SaveChangesAsync().ConfigureAwait(false);

                        // Stays empty for non-email documents and for mails without attachment
                        // IDs.
                        List<MailAttachment> attachments = new List<MailAttachment>();

                        if (newDocument.IsEmail && newDocument.MailMetadata != null)
                        {
                            // The metadata row is saved at once for the same reason: its generated
                            // ID keys the recipient and attachment link rows.
                            var addedMetaData = await Database.tEvraraMailMetadata.AddAsync(new tEvraraMailMetadata
                            {
                                DocumentID = addedDoc.Entity.DocumentID,
                                Subject = newDocument.MailMetadata.Subject
                            }).ConfigureAwait(false);
                            await Database.SaveChangesAsync().ConfigureAwait(false);

                            // RecipientsTo is passed without a null check; a null list makes the
                            // loop in AddMailRecipient throw, which that method catches and logs,
                            // so the upload still completes without To recipients.
                            await AddMailRecipient(newDocument.MailMetadata.RecipientsTo, RecipientType.To, addedMetaData.Entity.ID).ConfigureAwait(false);

                            if (newDocument.MailMetadata.RecipientsCc != null)
                            {
                                await AddMailRecipient(newDocument.MailMetadata.RecipientsCc, RecipientType.Cc, addedMetaData.Entity.ID).ConfigureAwait(false);
                            }

                            if (newDocument.MailMetadata.RecipientsBcc != null)
                            {
                                await AddMailRecipient(newDocument.MailMetadata.RecipientsBcc, RecipientType.Bcc, addedMetaData.Entity.ID).ConfigureAwait(false);
                            }

                            if (newDocument.MailMetadata.AttachmentIDs != null)
                            {
                                // Each id must name an existing tEvraraMailAttachments row, such
                                // as one created by AddMailAttachment or
                                // AddMailAttachmentOfComplaint; att is read without a null check,
                                // so an unknown id throws and fails the request after the document
                                // has already been saved.
                                foreach (int attachment in newDocument.MailMetadata.AttachmentIDs)
                                {
                                    await Database.tEvraraMailMetaData_Attachments.AddAsync(new tEvraraMailMetaData_Attachments
                                    {
                                        AttachmentId = attachment,
                                        MailMetadataID = addedMetaData.Entity.ID
                                    }).ConfigureAwait(false);

                                    tEvraraMailAttachments att = await Database.tEvraraMailAttachments.FirstOrDefaultAsync(m => m.ID == attachment).ConfigureAwait(false);

                                    MailAttachment mailAttachment = new MailAttachment
                                    {
                                        Filename = att.FileName,
                                        Path = att.OriginalPath,
                                        DocumentId = att.DocumentId.GetValueOrDefault(),
                                        IsFileSystem = !att.IsComplaint.GetValueOrDefault(true)
                                    };

                                    // Complaint attachments linked to a document get that
                                    // document's summary, using the same mapping as List.
                                    if (!mailAttachment.IsFileSystem && att.DocumentId.HasValue)
                                    {
                                        tEvraraDocument complaintDocument = await Database.tEvraraDocument.FirstOrDefaultAsync(x => x.DocumentID == att.DocumentId).ConfigureAwait(false);
                                        if (complaintDocument != null)
                                        {
                                            mailAttachment.ComplaintDocument = new Document
                                            {
                                                Name = complaintDocument.Name,
                                                Description = complaintDocument.Description,
                                                DocumentId = complaintDocument.DocumentID.ToString(),
                                                AttachedOn = complaintDocument.AttachedOn,
                                                AttachedBy = complaintDocument.AttachedBy,
                                                AttachedByUserName = complaintDocument.tEvraraUser.FullName,
                                                Size = complaintDocument.DataSize,
                                                FolderId = complaintDocument.FolderID,
                                                IsPhoneNotice = complaintDocument.IsPhoneNotice.GetValueOrDefault(),
                                                IsEmail = complaintDocument.IsEmail.GetValueOrDefault(),
                                                IsQUAMERA = complaintDocument.IsQUAMERA.GetValueOrDefault(),
                                                IsScan = complaintDocument.IsScan.GetValueOrDefault(),
                                                FilePath = complaintDocument.DocumentPath
                                            };
                                        }
                                    }

                                    attachments.Add(mailAttachment);
                                }
                            }
                        }

                        // This save commits the recipient and attachment link rows, which AddAsync
                        // above only staged.
                        await Database.SaveChangesAsync().ConfigureAwait(false);

                        // The response names the attaching user and echoes the attachments
                        // resolved for this mail, so the client needs no second list call.
                        tEvraraUser attachedByUser = await Database.tEvraraUser.FirstOrDefaultAsync(u => u.UserID == doc.AttachedBy).ConfigureAwait(false);
                        response.UpdatedFiles.Add(new UploadedFile
                        {
                            DocumentId = addedDoc.Entity.DocumentID.ToString(),
                            DocumentPath = doc.DocumentPath,
                            DocumentDescription = doc.Description,
                            FileLocation = doc.DocumentPath,
                            AttachedByUserName = attachedByUser?.FullName,
                            DataSizeKb = Document.GetDataSizeKb(doc.DataSize),
                            MailAttachments = attachments
                        });
                    }

                    // As in Update, Success is left unset for an empty upload and set true
                    // otherwise, even when every file was skipped.
                    if (!files.Any())
                    {
                        return response;
                    }

                    response.Success = true;
                    return response;
                }
                catch (Exception ex)
                {
                    // A failure anywhere, including after some documents were saved, returns
                    // Success false without the ids already created.
                    LogError("An error occurred during update file. {exception}", ex);
                }

                return new UploadFileResponse { Success = false };
            }
        }

        /// <summary>
        /// Links each address to a metadata row, reusing a recipient whose MailAddress matches
        /// exactly and creating one otherwise. New recipients are saved at once to obtain their ID,
        /// but the link rows are only staged and need the caller's SaveChangesAsync. Errors are
        /// logged and swallowed, so the caller continues with whatever links were staged before the
        /// failure.
        /// </summary>
        private async Task AddMailRecipient(IList<string> recipients, RecipientType recipientType, int mailMetaDataId)
        {
            try
            {
                foreach (string recipient in recipients)
                {
                    // Duplicate addresses in one list: the first creates and saves the recipient,
                    // the second finds it, so both link to the same ID and two link rows are
                    // staged for the same metadata.
                    tEvraraMailRecipients existingRecipient = await Database.tEvraraMailRecipients.FirstOrDefaultAsync(m => m.MailAddress == recipient).ConfigureAwait(false);

                    int recipientId;
                    if (existingRecipient == null)
                    {
                        var addedR = await Database.tEvraraMailRecipients.AddAsync(new tEvraraMailRecipients { MailAddress = recipient }).ConfigureAwait(false);
                        await Database.SaveChangesAsync().ConfigureAwait(false);
                        recipientId = addedR.Entity.ID;
                    }
                    else
                    {
                        recipientId = existingRecipient.ID;
                    }

                    // Staged only; the link is stored when the caller saves, as Add does after
                    // handling all recipients and attachments.
                    await Database.tEvraraMailMetaData_Recipients.AddAsync(new tEvraraMailMetaData_Recipients
                    {
                        MailMetadataID = mailMetaDataId,
                        RecipientId = recipientId,
                        RecipientType = recipientType
                    }).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                LogError("An error occurred during AddMailRecipient. {exception}", ex);
            }
        }

        /// <summary>
        /// Stores one uploaded file as a file-system mail attachment and returns its new ID. Only
        /// the first file that passes the checks is stored, because the method returns inside the
        /// loop.
        /// </summary>
        [HttpPost("AddMailAttachment")]
        [DisableRequestSizeLimit]
        [RequestFormLimits(ValueLengthLimit = int.MaxValue, ValueCountLimit = int.MaxValue, MultipartBodyLengthLimit = long.MaxValue)]
        public async Task<UploadedMailAttachment> AddMailAttachment([FromQuery] int complaintId, IFormFileCollection files)
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                try
                {
                    MailAttachment mailAttachment = null;
                    if (Request.Form.TryGetValue("mailAttachment", out StringValues mailAttachmentValue))
                    {
                        mailAttachment = JsonConvert.DeserializeObject<MailAttachment>(mailAttachmentValue);
                    }

                    UploadedMailAttachment response = new UploadedMailAttachment();
                    if (mailAttachment == null)
                    {
                        ((BaseResponse)response).Success = false;
                        return response;
                    }

                    if (!InitializeDatabaseConnection())
                    {
                        ((BaseResponse)response).Success = false;
                        return response;
                    }

                    foreach (IFormFile file in files)
                    {
                        if (file.Length < 0)
                        {
                            continue;
                        }

                        GlobalTenantConfig tenantConfig = Configuration.GetGlobalTenantConfig(DbTenant, Logger, null);
                        // Only attachments with IsFileSystem true are stored here; complaint
                        // attachments are registered by AddMailAttachmentOfComplaint, which stores
                        // no file.
                        if (tenantConfig == null || !mailAttachment.IsFileSystem)
                        {
                            continue;
                        }

                        string fileName = IxrovoFileHelper.GetEncryptedFtsFileName(mailAttachment.Filename, false);
                        string filePath = Path.Combine(tenantConfig.CommonStoragePath, fileName);
                        // An existing file at the computed path skips this part rather than
                        // overwriting it, and the loop moves on to the next file.
                        if (System.IO.File.Exists(filePath))
                        {
                            continue;
                        }

                        string tmpFilePath = filePath + ".temp";
                        await IxrovoFileHelper.SaveToDisk(tmpFilePath, file.OpenReadStream(), CancellationToken.None, false, false).ConfigureAwait(false);
                        FtsFileHelper.CompressFile(tmpFilePath, complaintId.ToString(), filePath, true);

                        // DataSize records the uploaded length, while MD5Hash is computed on the
                        // compressed file written to StoragePath.
                        var addedAttachment = await Database.tEvraraMailAttachments.AddAsync(new tEvraraMailAttachments
                        {
                            FileName = mailAttachment.Filename,
                            OriginalPath = mailAttachment.Path,
                            IsComplaint = false,
                            StoragePath = filePath,
                            MD5Hash = IxrovoFileHelper.HashFile(filePath),
                            DataSize = file.Length
                        }).ConfigureAwait(false);
                        await Database.SaveChangesAsync().ConfigureAwait(false);

                        return new UploadedMailAttachment { AttachmentId = addedAttachment.Entity.ID, Success = true };
                    }

                    // Getting here with files means every file was skipped, which reports failure;
                    // an empty upload returns the response with Success unset.
                    if (!files.Any())
                    {
                        return response;
                    }

                    ((BaseResponse)response).Success = false;
                    return response;
                }
                catch (Exception ex)
                {
                    LogError("An error occurred during update file. {exception}", ex);
                }

                return new UploadedMailAttachment { Success = false };
            }
        }

        /// <summary>
        /// Registers an existing complaint document as a mail attachment without storing a file:
        /// StoragePath and OriginalPath are empty and FileName is copied from the document.
        /// </summary>
        [HttpPost("AddMailAttachmentOfComplaint")]
        [DisableRequestSizeLimit]
        [RequestFormLimits(ValueLengthLimit = int.MaxValue, ValueCountLimit = int.MaxValue, MultipartBodyLengthLimit = long.MaxValue)]
        public async Task<UploadedMailAttachment> AddMailAttachmentOfComplaint()
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                try
                {
                    MailAttachment mailAttachment = null;
                    if (Request.Form.TryGetValue("mailAttachment", out StringValues mailAttachmentValue))
                    {
                        mailAttachment = JsonConvert.DeserializeObject<MailAttachment>(mailAttachmentValue);
                    }

                    UploadedMailAttachment response = new UploadedMailAttachment();
                    if (mailAttachment == null)
                    {
                        ((BaseResponse)response).Success = false;
                        return response;
                    }

                    if (!InitializeDatabaseConnection())
                    {
                        ((BaseResponse)response).Success = false;
                        return response;
                    }

                    // A missing document is allowed: the attachment is still created, with a
                    // placeholder file name and the DocumentId as given.
                    tEvraraDocument document = await Database.tEvraraDocument.FirstOrDefaultAsync(d => d.DocumentID == mailAttachment.DocumentId).ConfigureAwait(false);

                    var addedAttachment = await Database.tEvraraMailAttachments.AddAsync(new tEvraraMailAttachments
                    {
                        IsComplaint = true,
                        DocumentId = mailAttachment.DocumentId,
                        FileName = document?.Name ?? "<Unbekannt>",
                        StoragePath = string.Empty,
                        OriginalPath = string.Empty
                    }).ConfigureAwait(false);
                    await Database.SaveChangesAsync().ConfigureAwait(false);

                    // The returned ID is the tEvraraMailAttachments key that Add looks up for each
                    // entry of MailMetadata.AttachmentIDs.
                    return new UploadedMailAttachment { AttachmentId = addedAttachment.Entity.ID, Success = true };
                }
                catch (Exception ex)
                {
                    LogError("An error occurred during update file. {exception}", ex);
                }

                return new UploadedMailAttachment { Success = false };
            }
        }

        /// <summary>
        /// Deletes a document, or only marks it deleted when any mail attachment still points at
        /// it, so mails that reference it keep a valid link.
        /// </summary>
        [HttpDelete("Remove")]
        public async Task<bool> Remove([FromQuery] int documentId, [FromQuery] int userId)
        {
            using (LogContext.PushProperty("Instance", GetType().Name + "_" + DbTenant))
            {
                try
                {
                    if (!InitializeDatabaseConnection())
                    {
                        return false;
                    }

                    // A missing document is logged as a warning and reported as false rather than
                    // as an error.
                    tEvraraDocument doc = await Database.tEvraraDocument.FirstOrDefaultAsync(d => d.DocumentID == documentId).ConfigureAwait(false);
                    if (doc == null)
                    {
                        LogWarning($"Unable to find document to remove - {documentId}");
                        return false;
                    }

                    // Any attachment row that references this document by DocumentId, from any
                    // mail, prevents the hard delete.
                    List<tEvraraMailAttachments> mailAttachments = await Database.tEvraraMailAttachments.Where(m => m.DocumentId == documentId).ToListAsync().ConfigureAwait(false);
                    if (mailAttachments.Any())
                    {
                        // The soft delete keeps both the row and its file; List hides the row
                        // through its IsDeleted filter.
                        doc.IsDeleted = true;
                        Database.tEvraraDocument.Update(doc);
                        await Database.SaveChangesAsync().ConfigureAwait(false);
                        return true;
                    }

                    // For an email document, its attachment rows and metadata are removed along
                    // with it.
                    if (doc.IsEmail.GetValueOrDefault(false))
                    {
                        tEvraraMailMetadata metadata = await Database.tEvraraMailMetadata.FirstOrDefaultAsync(m => m.DocumentID == doc.DocumentID).ConfigureAwait(false);
                        if (metadata != null)
                        {
                            foreach (tEvraraMailMetaData_Attachments metadataAttachment in metadata.MetaData_Attachments)
                            {
                                // Removing these attachment rows does not delete the files they
                                // point to on disk.
                                Database.tEvraraMailAttachments.Remove(metadataAttachment.tEvraraMailAttachment);
                            }

                            Database.tEvraraMailMetadata.Remove(metadata);
                        }
                    }

                    Database.tEvraraDocument.Remove(doc);

                    // The file is deleted before SaveChangesAsync runs, so a failed save leaves
                    // the database row in place while its file is gone.
                    if (!string.IsNullOrEmpty(doc.DocumentPath) && System.IO.File.Exists(doc.DocumentPath))
                    {
                        System.IO.File.Delete(doc.DocumentPath);
                    }

                    // A single save commits the removal of the document, its metadata and its
                    // attachment rows together.
                    await Database.SaveChangesAsync().ConfigureAwait(false);
                    return true;
                }
                catch (Exception ex)
                {
                    LogError(ex, "An error occurred during delete document.");
                }

                return false;
            }
        }

        /// <summary>
        /// Yields the repository's messages for every case whose admission number, after dropping
        /// one trailing G or P, equals caseIdHospital. Example: caseIdHospital 1234 matches
        /// Aufnahmenr 1234, 1234G and 1234P, but not 1234GP.
        /// </summary>
        private IEnumerable<KAIN_INKA_Message> GetKainMessages(string caseIdHospital, bool forceRefresh)
        {
            // The suffix stripping is part of the query expression, so EF Core has to translate it
            // to SQL; a change it cannot translate makes the query throw when enumerated.
            IQueryable<int> caseNumbers = Database.Faelle
                .Where(f => caseIdHospital == (f.Aufnahmenr.EndsWith("G") || f.Aufnahmenr.EndsWith("P") ? f.Aufnahmenr.Substring(0, f.Aufnahmenr.Length - 1) : f.Aufnahmenr))
                .Select(f => f.Fallnr);

            // Repository calls are made one case at a time, only as the caller's enumeration
            // reaches each case number.
            foreach (int caseNumber in caseNumbers)
            {
                foreach (KAIN_INKA_Message message in _repositoryKainInka.Messages(DbTenant, caseNumber, forceRefresh))
                {
                    yield return message;
                }
            }
        }
    }
}
