/*
 * Moves an uploaded document into a Documents folder under a configured path with a derived name,
 * builds stored file names, and reads or writes password-protected zip archives with DotNetZip.
 * DecompressFiles wraps the private iterator DecompressFilesInt, so an error while reading an
 * entry is logged instead of being thrown to the caller, and each entry arrives as an in-memory
 * stream.
 */
using Hangfire.Server;
using Ionic.Crc;
using Ionic.Zip;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Tables;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Ionic.Zlib;

namespace Torrador.FileTransfer.Service.Common.Helper;

public static class FileHelper
{
    /// <summary>
    /// The target folder is transferOption.Value plus Documents, and the file name comes from
    /// GetEncryptedHlicFileName; a reported move failure or any exception is logged and yields
    /// (false, empty string), so callers never see the exception.
    /// </summary>
    public static async Task<(bool isSuccess, string movedFilePath)>
        MoveUploadedDocumentToDocumentsDirectory(
            tEvraraOptionen transferOption, string documentPath, string processId, string newDocId, ILogger logger,
            PerformContext context = null)
    {
        try
        {
            var (documentTargetPath, documentMoveSuccess) = await IXROVO.Common.Helper.FileHelper.MoveFile(
                documentPath,
                Path.Combine(transferOption.Value, "Documents"),
                logger,
                true,
                GetEncryptedHlicFileName(newDocId, processId)).ConfigureAwait(false);

            if (!documentMoveSuccess)
            {
                logger.LogError(context?.BackgroundJob.Id,
                    "Failed to move uploaded document to documents directory\nDocumentId: {DocumentId}\nDocumentPath: {DocumentPath}\nTargetFilePath: {TargetFilePath}",
                    newDocId,
                    documentPath,
                    documentTargetPath);
                return (false, string.Empty);
            }

            logger.LogInformation(context?.BackgroundJob.Id,
                "Moved uploaded document to documents directory\nDocumentId: {DocumentId}\nDocumentPath: {DocumentPath}\nTargetFilePath: {TargetFilePath}",
                newDocId,
                documentPath,
                documentTargetPath);

            return (true, documentTargetPath);
        }
        catch (Exception ex)
        {
            logger.LogCritical(context?.BackgroundJob.Id, ex,
                "An error occurred during MoveUploadedDocumentToDocumentsDirectory()");

            return (false, string.Empty);
        }
    }

    /// <summary>
    /// Only the id pair is lowercased, e.g. docId ABC and processId P1 give abc-p1.hlicdoc; the
    /// suffix is appended only when withExtension is false.
    /// </summary>
    public static string GetEncryptedHlicFileName(string docId, string processId, bool withExtension = false) =>
        $"{docId}-{processId}"
            .ToLower()
        + (withExtension ? string.Empty : ".hlicdoc");

    /// <summary>
    /// Lowercasing before hashing makes ids that differ only in case map to the same name; the
    /// suffix follows the same withExtension rule.
    /// </summary>
    public static string GetEncryptedQuameraFileName(string docId, bool withExtension = false) =>
        IXROVO.Common.Helper.FileHelper.HashFilename(docId.ToLower())
        + (withExtension ? string.Empty : ".DMIdoc");

    /// <summary>
    /// Read content of zip archive
    /// </summary>
    public static async IAsyncEnumerable<Stream> DecompressFiles(string filePath, string password, ILogger logger, string tempPath)
    {
        // C# forbids yield return inside a try that has a catch, so the enumerator is advanced by
        // hand inside the try and the item is yielded afterwards; the discard disposes the inner
        // enumerator when this loop ends.
        await using var _ = DecompressFilesInt(filePath, password, tempPath, logger).GetAsyncEnumerator()
            .AsAsyncDisposable(out var enumerator).ConfigureAwait(false);

        Stream fileData = null;
        var hasNext = true;

        while (hasNext)
        {
            try
            {
                hasNext = await enumerator.MoveNextAsync().ConfigureAwait(false);
                fileData = hasNext ? enumerator.Current : null;
            }
            catch (Exception e)
            {
                // hasNext keeps its earlier value here, so the loop calls MoveNextAsync again
                // instead of ending.
                fileData = null;
                logger.LogError(e, "An error occurred during DecompressFiles()");
            }

            if (fileData != null)
            {
                yield return fileData;
            }
        }
    }

    /// <summary>
    /// Unzip the content of the given .zip file
    /// </summary>
    private static async IAsyncEnumerable<Stream> DecompressFilesInt(string filePath, string password, string tempPath, ILogger logger)
    {
        // A path that is not a zip archive yields nothing and logs nothing.
        if (!ZipFile.IsZipFile(filePath))
        {
            yield break;
        }

        using var zipFile = ZipFile.Read(filePath);
        zipFile.Password = password;

        foreach (var zipFileEntry in zipFile)
        {
            await using var _ = zipFileEntry.OpenReader().AsAsyncDisposable(out var fileStream).ConfigureAwait(false);
            // Each entry is copied fully into memory so the yielded stream outlives the entry
            // reader, which is disposed before the next entry; the rewind lets the caller read
            // from the start.
            var fileData = new MemoryStream();
            await fileStream.CopyToAsync(fileData).ConfigureAwait(false);
            fileData.Seek(0, SeekOrigin.Begin);
            yield return fileData;
        }
    }

    /// <summary>
    /// Writes an archive holding just this file with the password and best Deflate compression,
    /// then returns archivePath unchanged.
    /// </summary>
    public static string CompressFile(string filePath, string password, string archivePath, bool deleteSourceFile = true)
    {
        using (var zip = new ZipFile())
        {
            zip.Password = password;
            zip.CompressionLevel = CompressionLevel.BestCompression;
            zip.CompressionMethod = CompressionMethod.Deflate;

            // An empty directory path puts the file at the archive root without its source
            // folders.
            zip.AddFile(filePath, string.Empty);
            zip.Save(archivePath);
        }

        // Deletion runs only after Save returns, so a failed save throws before the source is
        // removed.
        if (deleteSourceFile)
        {
            System.IO.File.Delete(filePath);
        }

        return archivePath;
    }
}
