/*
 * Writes an incoming stream to a file in a target directory, naming it from a document id and an
 * optional vorgangsId, and returns whether the write succeeded together with the path it used.
 * SaveDocument builds the name and path and passes them to SaveToDisk. SaveToDisk creates the
 * folder, copies the stream, and turns any exception into a logged critical entry and a false
 * result.
 */
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.Hangfire.Extensions;

namespace Torrador.FileTransfer.Service.Common.Helper;

public static class DownloadHelper
{
    public static async Task<(bool isSaved, string filePath)> SaveDocument(Stream fileStream, string targetDirectory, CancellationToken stoppingToken,
        ILogger logger, PerformContext context, string? vorgangsId, string docId)
    {
        // While the stream is null, the path stays empty, so the caller gets (false, empty path)
        // and no file is touched.
        var filePath = string.Empty;
        if (fileStream == null)
            return (false, filePath);

        // A null vorgangsId is passed to the name builder as an empty string rather than null.
        var documentName = FileHelper.GetEncryptedHlicFileName(docId, vorgangsId ?? string.Empty);
        filePath = Path.Combine(targetDirectory, documentName);

        bool isSaved = await SaveToDisk(filePath, fileStream, stoppingToken, logger, context).ConfigureAwait(false);
        return (isSaved, filePath);
    }

    private static async Task<bool> SaveToDisk(string pathToFile, Stream responseStream, CancellationToken cancellationToken, ILogger logger, PerformContext? context,
        bool deleteExistingFile = false, bool appendToFile = false)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(pathToFile, nameof(pathToFile));
            ArgumentNullException.ThrowIfNull(responseStream, nameof(responseStream));
            // SaveDocument relies on the defaults, so on that path no delete happens and
            // FileMode.Create truncates any existing file of the same name.
            if (deleteExistingFile)
            {
                if (File.Exists(pathToFile))
                {
                    File.Delete(pathToFile);
                    await Task.Delay(500, cancellationToken).ConfigureAwait(false);
                }
            }
            // Creates every missing parent folder and does nothing if they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(pathToFile));
            using var fileStream = new FileStream(pathToFile, appendToFile ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.None, 4096, FileOptions.Asynchronous);
            if (appendToFile)
            {
                fileStream.Seek(fileStream.Length, SeekOrigin.Begin);
            }

            // Copies from the source stream's current position, not from its start. A cancellation
            // ends here as an exception and is reported as false below.
            await responseStream.CopyToAsync(fileStream,  cancellationToken).ConfigureAwait(false);
            return true; 
        }
        catch (Exception ex)
        {
            // Argument, I/O and cancellation failures all end here. They are logged with the
            // Hangfire job id when a context exists and are not rethrown.
            logger.LogCritical(context?.BackgroundJob.Id, ex, "An error occurred during writing to " + pathToFile);
            return false;
        }
    }
}
