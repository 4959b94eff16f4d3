using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Torrador.IXROVO.Common.Helper
{
    public static class FileHelper
    {
        private const string DefaultMimeType = "application/octet-stream";

        private static readonly (string Extension, string MimeType)[] MimeTypes =
        {
            (".pdf", "application/pdf"),
            (".txt", "text/plain"),
            (".csv", "text/csv"),
            (".xml", "application/xml"),
            (".xml", "text/xml"),
            (".htm", "text/html"),
            (".html", "text/html"),
            (".json", "application/json"),
            (".rtf", "application/rtf"),
            (".doc", "application/msword"),
            (".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"),
            (".xls", "application/vnd.ms-excel"),
            (".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"),
            (".odt", "application/vnd.oasis.opendocument.text"),
            (".msg", "application/vnd.ms-outlook"),
            (".eml", "message/rfc822"),
            (".zip", "application/zip"),
            (".jpg", "image/jpeg"),
            (".jpeg", "image/jpeg"),
            (".jpg", "image/jpg"),
            (".png", "image/png"),
            (".gif", "image/gif"),
            (".bmp", "image/bmp"),
            (".tif", "image/tiff"),
            (".tiff", "image/tiff"),
            (".mp3", "audio/mpeg"),
            (".mp4", "video/mp4"),
            (".m4v", "video/x-m4v"),
            (".mpg", "video/mpeg"),
            (".mov", "video/quicktime"),
            (".avi", "video/x-msvideo"),
            (".wmv", "video/x-ms-wmv"),
            (".mkv", "video/x-matroska"),
        };

        /// <summary>
        /// The mime type for a file name or an extension (with or without the dot).
        /// </summary>
        public static string GetMimeType(string fileNameOrExtension)
        {
            var extension = Path.GetExtension(fileNameOrExtension ?? string.Empty);
            if (string.IsNullOrEmpty(extension))
            {
                extension = "." + (fileNameOrExtension ?? string.Empty).TrimStart('.');
            }

            return MimeTypes.FirstOrDefault(m => string.Equals(m.Extension, extension, StringComparison.OrdinalIgnoreCase)).MimeType ?? DefaultMimeType;
        }

        /// <summary>
        /// The extension (with the dot) for a mime type, or an empty string when it is unknown.
        /// </summary>
        public static string GetExtensionByMimeType(string mimeType)
        {
            return MimeTypes.FirstOrDefault(m => string.Equals(m.MimeType, mimeType?.Trim(), StringComparison.OrdinalIgnoreCase)).Extension ?? string.Empty;
        }

        /// <summary>
        /// Writes the stream from its current position to the file, creating the folder. An
        /// existing file is replaced only with overwrite; false when the file was not written.
        /// </summary>
        public static async Task<bool> SaveToDisk(string path, System.IO.Stream stream, CancellationToken cancellationToken = default, bool overwrite = true, bool closeStream = false)
        {
            try
            {
                if (File.Exists(path) && !overwrite)
                {
                    return false;
                }

                var directory = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                await using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 81920, true))
                {
                    await stream.CopyToAsync(fileStream, cancellationToken).ConfigureAwait(false);
                }

                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
            finally
            {
                if (closeStream)
                {
                    await stream.DisposeAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// MD5 of the file content as lower-case hex.
        /// </summary>
        public static string HashFile(string path)
        {
            using var stream = File.OpenRead(path);
            return Convert.ToHexStringLower(MD5.HashData(stream));
        }

        /// <summary>
        /// A file name that does not show the original name (MD5 of the text as lower-case hex).
        /// </summary>
        public static string HashFilename(string fileName)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(fileName ?? string.Empty)));
        }

        /// <summary>
        /// A new, unique storage name for a document; ".FTSdoc" is appended unless withExtension
        /// is set (as with the other stored document names).
        /// </summary>
        public static string GetEncryptedFtsFileName(string fileName, bool withExtension = false)
        {
            return HashFilename(Guid.NewGuid().ToString("N") + (fileName ?? string.Empty).ToLower())
                   + (withExtension ? string.Empty : ".FTSdoc");
        }

        /// <summary>
        /// The encoding named by the file's byte order mark, or null when it has none.
        /// </summary>
        public static Encoding GetEncoding(string file)
        {
            var bom = new byte[4];
            int read;
            using (var stream = File.OpenRead(file))
            {
                read = stream.Read(bom, 0, 4);
            }

            if (read >= 4 && bom[0] == 0xFF && bom[1] == 0xFE && bom[2] == 0 && bom[3] == 0) return Encoding.UTF32;
            if (read >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF) return Encoding.UTF8;
            if (read >= 2 && bom[0] == 0xFF && bom[1] == 0xFE) return Encoding.Unicode;
            if (read >= 2 && bom[0] == 0xFE && bom[1] == 0xFF) return Encoding.BigEndianUnicode;
            return null;
        }

        /// <summary>
        /// Moves the file into the folder (created when missing), under newName when given.
        /// </summary>
        public static Task<(string path, bool success)> MoveFile(string sourcePath, string targetDirectory, ILogger logger, bool overwrite = false, string newName = null)
        {
            var targetPath = Path.Combine(targetDirectory, string.IsNullOrEmpty(newName) ? Path.GetFileName(sourcePath) : newName);
            try
            {
                Directory.CreateDirectory(targetDirectory);
                File.Move(sourcePath, targetPath, overwrite);
                return Task.FromResult((targetPath, true));
            }
            catch (Exception e)
            {
                logger?.LogError(e, "Unable to move {SourcePath} to {TargetPath}", sourcePath, targetPath);
                return Task.FromResult((targetPath, false));
            }
        }

        /// <summary>
        /// Copies the file into the temporary folder (created when missing).
        /// </summary>
        public static async Task<(string tempPath, bool success)> CopyFileToTemp(string sourcePath, string tempDirectory)
        {
            try
            {
                Directory.CreateDirectory(tempDirectory);
                var tempPath = Path.Combine(tempDirectory, Path.GetFileName(sourcePath));
                await using (var source = File.OpenRead(sourcePath))
                await using (var target = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None, 81920, true))
                {
                    await source.CopyToAsync(target).ConfigureAwait(false);
                }

                return (tempPath, true);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return (null, false);
            }
        }

        /// <summary>
        /// False for network paths (UNC or a network drive).
        /// </summary>
        public static bool IsLocalPath(string path)
        {
            var fullPath = Path.GetFullPath(path);
            if (new Uri(fullPath).IsUnc || fullPath.StartsWith(@"\\", StringComparison.Ordinal) || fullPath.StartsWith("//", StringComparison.Ordinal))
            {
                return false;
            }

            return !OperatingSystem.IsWindows() || new DriveInfo(Path.GetPathRoot(fullPath)!).DriveType != DriveType.Network;
        }

        public static bool IsFileExists(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }
    }
}
