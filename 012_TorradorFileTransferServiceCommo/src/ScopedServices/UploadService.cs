/*
 * Uploads pending documents to a portal as a Hangfire job. Execute stores the configuration,
 * logger and instance name, opens a database context from the service's own scope and, through
 * PutUpdates, runs UploadDocuments. UploadDocuments streams the ids of rows whose status is
 * UPLOADING, ERROR:PORTAL or ERROR:EXCEPTION. For each one it copies the file to a temp folder,
 * checks its extension, sends it with UploadSingleDocument, moves the file into the documents
 * directory and writes the new status. UploadSingleDocument finds the tenant and document type and
 * calls the Elveria client. The fields set in Execute must be in place before UploadDocuments
 * runs, or its null checks throw.
 */
using Hangfire.Server;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Torrador.Hangfire.Extensions;
using Torrador.FileTransfer.Service.Common.Database;
using Torrador.FileTransfer.Service.Common.Database.Extensions;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Common.Helper;
using Torrador.CaldaVex.Elveria.Models;
using System.Reflection;

namespace Torrador.FileTransfer.Service.Common.ScopedServices;

public sealed class UploadService : IUploadService
{
    /// <summary>
    /// Extensions the portal accepts, each with a leading dot. The check in UploadDocuments uses
    /// LINQ Contains with OrdinalIgnoreCase, so ".PDF" matches as well.
    /// </summary>
    private static readonly HashSet<string> ValidFileTypesExtensions = new(new[] { ".avi", ".enc", ".gif", ".jpg", ".m4v", ".mkv", ".mod", ".mov", ".mp3", ".mp4", ".mpg", ".mts", ".pdf", ".png", ".vob", ".wmv", ".xml" });

    /// <summary>
    /// Set by Execute; until then it is null despite the null-forgiving initializer.
    /// </summary>
    private WorkerConfiguration _config = null!;
    private bool _disposedValue;
    /// <summary>
    /// Created in the constructor and owned by this instance. It is released only by Dispose(true),
    /// and Execute resolves its database context from it.
    /// </summary>
    private readonly IServiceScope _scope;
    private string _instanceName = string.Empty;
    private ILogger? _logger;

    public UploadService(IServiceProvider serviceProvider)
    {
        _scope = serviceProvider.CreateScope();
    }

    /// <summary>
    /// Passes false so that the finalizer never touches the managed scope.
    /// </summary>
    ~UploadService()
    {
        Dispose(false);
    }

    /// <summary>
    /// Entry point for the job. It returns early when SkipUploadService is set, and it logs and
    /// swallows every exception, including cancellation.
    /// </summary>
    public async Task Execute(PerformContext context, WorkerConfiguration configuration, string connectionString, string instanceName, ILogger logger, CancellationToken stoppingToken)
    {
        _config = configuration;
        _instanceName = instanceName;
        // Names the thread after the instance so that log output can be told apart per instance.
        Thread.CurrentThread.Name = "UploadService_" + _instanceName;
        _logger = logger;

        try
        {
            if (_config.SkipUploadService)
            {
                _logger.LogWarning(context?.BackgroundJob.Id, "Option SkipUploadService is active. Skipping uploading documents!");
                return;
            }

            await using (_scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>().AsAsyncDisposable(out var database).ConfigureAwait(false))
            {
                // The connection string must be set before PutUpdates issues any query.
                database.InstanceConnectionString = connectionString;

                await PutUpdates(context, database, stoppingToken).ConfigureAwait(false);
            }
        }
        catch (Exception e)
        {
            // Logging here instead of rethrowing keeps the job from failing. Any document left
            // with a retryable status is picked up on the next run.
            _logger.LogCritical(context?.BackgroundJob.Id, e, "An exception occurred during uploading!");
        }

        // Reached after a normal run or a caught exception, but not after the early return for
        // SkipUploadService.
        _logger.LogDebug(context?.BackgroundJob.Id, "UploadThread finished!");
    }

    private Task PutUpdates(PerformContext? context, IXROVOAppDbContext database, CancellationToken stoppingToken)
    {
        // Stops before any database work when shutdown was already requested.
        stoppingToken.ThrowIfCancellationRequested();

        return UploadDocuments(context, database, stoppingToken);
    }

    /// <summary>
    /// Public, but it depends on _logger and _config that Execute sets. Each document runs in its
    /// own try block, so one failure does not stop the loop.
    /// </summary>
    public async Task UploadDocuments(PerformContext? context, IXROVOAppDbContext database, CancellationToken stoppingToken)
    {
        ArgumentNullException.ThrowIfNull(_logger);
        ArgumentNullException.ThrowIfNull(_config);
        ArgumentNullException.ThrowIfNull(database.tEvraraLEDocumentData);

        // The query is deferred and runs when the await foreach enumerates it. Only ids are
        // selected, because each row is reloaded in its own context.
        var documents = database.tEvraraLEDocumentData.Where(d => d.LEPortalStatus == "UPLOADING" || d.LEPortalStatus == "ERROR:PORTAL" || d.LEPortalStatus == "ERROR:EXCEPTION").Select(d => d.DocumentId).AsAsyncEnumerable();

        // Without a transfer directory option nothing is uploaded, and all statuses stay as they
        // were.
        tEvraraOptionen? transferOption = await database.GetDocumentSettingsElveriaTransferDirectoryOption(stoppingToken).ConfigureAwait(false);
        if (transferOption is null)
        {
            return;
        }

        await foreach (string docId in documents.ConfigureAwait(false))
        {
            // A fresh context per document keeps tracked entities and failed saves from leaking
            // into the next one. It reuses the outer connection string.
            await using (new IXROVOAppDbContext().AsAsyncDisposable(out var currentDb).ConfigureAwait(false))
            {
                currentDb.InstanceConnectionString = database.InstanceConnectionString;
                ArgumentNullException.ThrowIfNull(currentDb.tEvraraLEDocumentData);

                tEvraraLEDocumentData? doc = null;
                tEvraraLEDocumentDescription? description = null;

                try
                {
                    doc = await currentDb.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DocumentId == docId, stoppingToken).ConfigureAwait(false);

                    if (doc is null)
                    {
                        _logger.LogWarning(context?.BackgroundJob.Id, "Skipping to upload document {DocumentPrimaryId} because document not found in tEvraraLeDocumentData!", docId);
                        // The row may have been removed since the ids were streamed. The continue
                        // skips it without touching any status.
                        continue;
                    }

                    if (string.IsNullOrEmpty(doc.DocumentPath))
                    {
                        _logger.LogWarning(context?.BackgroundJob.Id, "Skipping to upload document {DocumentId} because column DocumentPath is null!", doc.DocumentId);
                        continue;
                    }

                    (string? tempFilePath, bool success) = await Torrador.IXROVO.Common.Helper.FileHelper.CopyFileToTemp(doc.DocumentPath, Path.Combine(_config.TempDirectory, "Uploading", _instanceName)).ConfigureAwait(false);

                    // Get description instance of file
                    ArgumentNullException.ThrowIfNull(currentDb.tEvraraLEDocumentDescription);
                    // The description is looked up by the document id. It may be null, which is
                    // handled after the file is renamed.
                    description = await currentDb.tEvraraLEDocumentDescription.FirstOrDefaultAsync((d) => d.documentId == doc.DocumentId, stoppingToken)
                        .ConfigureAwait(false);

                    // The placeholder is used only in log messages.
                    var fileName = description?.OriginalFileName ?? "<empty file name>";
                    // The status is left unchanged, so the row still matches the status filter and
                    // is tried again on the next run.
                    if (!success)
                    {
                        _logger.LogError(context?.BackgroundJob.Id, "Skipping document {Filename} ({DocumentPath}). Retry on next run!", fileName, Path.GetFileName(doc.DocumentPath));
                        continue;
                    }

                    _logger.LogInformation(context?.BackgroundJob.Id, "Uploading document: ID - {DocumentId} + Filename - {Filename} to VorgangsId: {VorgangsId}", doc.DocumentId, fileName,
                        description?.VorgangsId);

                    // Get current file extension, because mime-type text/plain is used by LE-Portal as Word doc but all jpg will send as image/jpg -.-
                    string fileExtension = string.IsNullOrEmpty(description?.OriginalFileExtension) ? Torrador.IXROVO.Common.Helper.FileHelper.GetExtensionByMimeType(description?.MimeType ?? string.Empty) : description.OriginalFileExtension;
                    // The extension comes from the description, or from the MIME type when the
                    // description has none. For example, ".docx" is not in the set and is skipped
                    // without a status change.
                    if (!ValidFileTypesExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase))
                    {
                        _logger.LogWarning(context?.BackgroundJob.Id, "Skipping document {Filename} ({DocumentPath}). Invalid file extension, specified extension is not defined as valid for LE-Portal! Extension: {Extension}", fileName, Path.GetFileName(doc.DocumentPath), fileExtension);
                        continue;
                    }

                    // Renames the temp copy to carry the chosen extension, for example "a.dat"
                    // with ".pdf" becomes "a.pdf".
                    string pdfPath = Path.ChangeExtension(tempFilePath, fileExtension);
                    // Override file if exists
                    if (File.Exists(pdfPath))
                    {
                        // File.Move without overwrite throws when the target exists, so an
                        // existing file is deleted first and the code waits briefly before the
                        // move.
                        File.Delete(pdfPath);
                        await Task.Delay(100, stoppingToken).ConfigureAwait(false);
                    }

                    File.Move(tempFilePath, pdfPath);
                    // From here on, tempFilePath names the renamed copy, which the stream opens
                    // and the final delete removes.
                    tempFilePath = pdfPath;

                    // FileShare.None keeps the file locked for the whole upload. The stream is
                    // disposed when the block exits, including on continue.
                    await using (new FileStream(tempFilePath, FileMode.Open, FileAccess.Read, FileShare.None)
                                     .AsAsyncDisposable(out var fileStream).ConfigureAwait(false))
#pragma warning disable CA2016 // Forward the 'CancellationToken' parameter to methods
                    {
                        _logger.LogDebug(context?.BackgroundJob.Id, "Uploading document with extension {TempFilePath}!", tempFilePath);

                        // Return when description is null
                        if (description is null)
                        {
                            // The status is left unchanged here, so the document is tried again on
                            // the next run.
                            _logger.LogWarning(context?.BackgroundJob.Id, "Can not found description instance of docId={DocId}", docId);
                            continue;
                        }

                        // Returns null on any failure: no tenant, no document type, a missing
                        // external number, an exception or a timeout.
                        var uploadedFileDto = await UploadSingleDocument(context, currentDb, description, fileStream, stoppingToken).ConfigureAwait(false);

                        // On success the portal's Id replaces the local document id in both
                        // tables. Otherwise the old id is kept.
                        string newDocId = uploadedFileDto?.Id ?? doc.DocumentId;
                        string newFilePath = doc.DocumentPath;
                        // ERROR:PORTAL stays in the status filter, so a failed upload is retried
                        // on the next run.
                        string lePortalStatus = uploadedFileDto is { Id: { } }
                            ? "UPLOADED"
                            : "ERROR:PORTAL";

                        // Move file in correct directory
                        if (uploadedFileDto is { Id: { } })
                        {
                            (bool successfulMoved, newFilePath) = await Helper.FileHelper.MoveUploadedDocumentToDocumentsDirectory(transferOption, doc.DocumentPath, description.VorgangsId, newDocId, _logger, context).ConfigureAwait(false);

                            // UPLOADEDMOVINGFAILED is not in the filter, so the file is not
                            // uploaded again even though the move failed.
                            lePortalStatus = successfulMoved ? "UPLOADED" : "UPLOADEDMOVINGFAILED";

                            // First update possible RowVersion field and uploadfile id etc
                            description = await currentDb.SaveChangesOnPrimaryKey<tEvraraLEDocumentDescription>((db, token) => db.FirstOrDefaultAsync(d => d.documentId == description.documentId, token), entity =>
                            {
                                // Changes the key to the portal Id. The lookup above still uses
                                // the old documentId captured before the change.
                                entity.documentId = newDocId;
                                // A missing CreateDat falls back to the default DateTimeOffset
                                // value.
                                entity.UploadedOn = TimeZoneInfo.ConvertTimeFromUtc(uploadedFileDto.CreateDat.GetValueOrDefault().DateTime, TimeZoneInfo.Local);
                                entity.DocumentDescription = uploadedFileDto.Description;
                                entity.VorgangsId = uploadedFileDto.VorgangsId;

                                if (successfulMoved)
                                {
                                    // Filelocation is changed only when the move succeeded.
                                    // Otherwise it keeps pointing at the original file.
                                    entity.Filelocation = newFilePath;
                                }
                            }, stoppingToken).ConfigureAwait(false);
                        }

                        // The document row is written after the description, with the same
                        // newDocId. DocumentPath stays the original path when the upload or the
                        // move failed.
                        doc = await currentDb.SaveChangesOnPrimaryKey<tEvraraLEDocumentData>((db, token) => db.FirstOrDefaultAsync(d => d.DocumentId == doc.DocumentId, token), entity =>
                        {
                            entity.DocumentId = newDocId;
                            entity.DocumentPath = newFilePath;
                            entity.LEPortalStatus = lePortalStatus;
                        }, stoppingToken).ConfigureAwait(false);
                    }
#pragma warning restore CA2016 // Forward the 'CancellationToken' parameter to methods

                    // Reached only when the upload block finishes without a continue, so the skip
                    // paths leave the renamed copy in place.
                    File.Delete(tempFilePath);
                }
                catch (Exception e)
                {
                    // doc is null when the first lookup threw, in which case there is no row to
                    // mark.
                    if (doc is not null)
                    {
                        _logger.LogCritical(context?.BackgroundJob.Id, e, "An error occurred during uploading document. ID - {DocumentId} + Filename - {Filename} to VorgangsId: {VorgangsId}", doc.DocumentId, description?.OriginalFileName, description?.VorgangsId);
                        // ERROR:EXCEPTION stays in the status filter, so the document is retried
                        // on the next run.
                        doc.LEPortalStatus = "ERROR:EXCEPTION";
                        currentDb.tEvraraLEDocumentData.Update(doc);
                    }
                    else
                    {
                        _logger.LogCritical(context?.BackgroundJob.Id, e, "Try to upload empty document to server");
                    }

                    // Saves even when doc is null. If this save throws, the exception leaves the
                    // loop and reaches the catch in Execute.
                    await currentDb.SaveChangesAsync(stoppingToken).ConfigureAwait(false);
                }
            }
        }
    }

    /// <summary>
    /// Sends one document to the portal and returns the portal's file record. It returns null on
    /// every failure, so the caller decides the status from the result alone.
    /// </summary>
    private async Task<LeFileDto?> UploadSingleDocument(PerformContext? context, IXROVOAppDbContext database, tEvraraLEDocumentDescription description, Stream fileStream, CancellationToken stoppingToken)
    {
        ArgumentNullException.ThrowIfNull(_config);
        ArgumentNullException.ThrowIfNull(_logger);
        ArgumentNullException.ThrowIfNull(database);
        ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess);
        ArgumentNullException.ThrowIfNull(database.tEvraraLeKdlTypes);

        // Falls back to application/octet-stream when the description has no MIME type.
        FileParameter uploadFile = new(fileStream, description.DocumentName,
            !string.IsNullOrEmpty(description.MimeType)
                ? description.MimeType
                : "application/octet-stream");

        LeFileDto? uploadedFileDto = null;

        try
        {
            var externalProcessNumber = await LePortalHelper.LoadExterneVorgangsnummer(database, description.VorgangsId, stoppingToken).ConfigureAwait(false);
            // A missing external process number throws here. The catch below turns that into a
            // null result.
            ArgumentNullException.ThrowIfNull(externalProcessNumber);
            var currentLeIkNumber = await database.tEvraraLEProcess.Where(p => p.VorgangsId == description.VorgangsId).Select(p => p.LeIkNummer).FirstOrDefaultAsync(stoppingToken).ConfigureAwait(false);

            // Picks the tenant whose Ik matches the process's LeIkNummer. No match means no client
            // can be built, so null is returned.
            TenantConfig? leOptions = _config.GetTenants(_instanceName, _logger)?.FirstOrDefault(p => p.Ik == currentLeIkNumber);
            if (leOptions is null)
            {
                return null;
            }

            var elveriaClient = ElveriaUtils.CreateElveriaClient(_config, leOptions, _logger, Assembly.GetEntryAssembly()?.GetName().Version, "UploadService", context);
            ArgumentNullException.ThrowIfNull(elveriaClient);

            // The first lookup uses KdlTypeId. If it fails and KdlTypeExtId is set, a second
            // lookup matches it against Ext_LE_ID.
            var kdlType = await database.tEvraraLeKdlTypes
                .FirstOrDefaultAsync(t => t.Id == description.KdlTypeId, stoppingToken).ConfigureAwait(false);
            if (kdlType is null)
            {
                // Print warning and exit when primary ID is set but no Dokumenttyp was found
                if (string.IsNullOrEmpty(description.KdlTypeExtId))
                {
                    _logger.LogWarning(context?.BackgroundJob.Id, "Unable to upload file to le-portal without specified documentType: Document: {Name}, {Id}", description.DocumentName, description.documentId);
                    return null;
                }
                // when external ID is set and mapping "EINGANG_ZU_VORGANGSDETAIL.KDLTYPEXTID ---> KDL_TYPES.EXT_LE_ID" failed then try to seach extension id in KDL_TYPES table
                kdlType = await database.tEvraraLeKdlTypes
                    .FirstOrDefaultAsync(t => t.Ext_LE_ID == description.KdlTypeExtId, stoppingToken);

                // Print warning and exit when no File-Type was found
                if (kdlType is null)
                {
                    _logger.LogWarning(context?.BackgroundJob.Id, "Unable to upload file to le-portal without specified documentType: Document: {Name}, {Id}", description.DocumentName, description.documentId);
                    return null;
                }
            }

            // The title extension is added only when both Erweiterbar and ErweiterungPflicht are
            // true. For example, title "A" with extension "B" gives "A##:##B"; otherwise the
            // result is just "A".
            var documentType = $"{(kdlType.Erweiterbar.GetValueOrDefault() && kdlType.ErweiterungPflicht.GetValueOrDefault() ? kdlType.Document_title + "##:##" + description.Document_Title_extension : kdlType.Document_title)}";
            // The token comes only from UploadFileTimeout and is not linked to stoppingToken. A
            // stop request does not cancel an upload in progress, while a timeout ends up in the
            // catch and returns null.
            uploadedFileDto = await elveriaClient.DocumentUpload(description.DocumentDescription, kdlType.Document_type, documentType, externalProcessNumber, groupId: null,
                                  order: null, referenceIds: null, uploadFile: uploadFile, vorgangsId: description.VorgangsId,
                                  cancellationToken: new CancellationTokenSource(_config.UploadFileTimeout).Token)
                              .ConfigureAwait(false);
            _logger.LogTrace("UploadFileTimeout: {UploadFileTimeout}", _config.UploadFileTimeout);
        }
        catch (Exception ex)
        {
            // Logs the error and lets the method return whatever uploadedFileDto holds, which is
            // null when DocumentUpload did not complete.
            _logger.LogError(context?.BackgroundJob.Id, ex, "An error occurred during uploading file. VorgangsId: {VorgangsId} - Filename: {Filename}", description.VorgangsId, description.OriginalFileName);
        }

        return uploadedFileDto;
    }

    /// <summary>
    /// Guarded by _disposedValue, so repeated calls do nothing. The scope is disposed only on the
    /// Dispose() path, never from the finalizer.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (_disposedValue) return;
        if (disposing)
        {
            _scope.Dispose();
        }

        _disposedValue = true;
    }

    public void Dispose()
    {
        Dispose(true); // dispose managed state (managed objects)
        // The finalizer has nothing left to release once the scope is disposed.
        GC.SuppressFinalize(this);
    }
}
