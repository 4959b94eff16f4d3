using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Security.Encryption;
using Torrador.IXROVO.Common.Stream;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Common.Installer;

public static class SetupDatGenerator
{
    /// <summary>
    /// Process to create the encryption file at the provided destination
    /// </summary>
    /// <param name="sourceFilesPath">The source path for the files</param>
    /// <param name="key">The passkey to encrypt and validate the file</param>
    /// <param name="outputDirectory">The destination directory to store the encrypted file</param>
    /// <param name="outputName">The name of the encrypted file</param>
    /// <param name="version">The version stored in the file</param>
    /// <returns>The full path of the created file</returns>
    public static async Task<string> GenerateDATFile(string sourceFilesPath, string key, string outputDirectory, string outputName, string version)
    {
        string outputFileName = Path.Combine(outputDirectory, outputName);

        // Check if the file already exists
        if (File.Exists(outputFileName))
        {
            // Delete the file
            File.Delete(outputFileName);
            await Task.Delay(1000);
        }

        using FileStream fs = new(outputFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None, 4096, true);

        // Basic offset for description
        fs.Seek(5, SeekOrigin.Begin);

        // Encrypt the passkey
        string encryptedKey = await SimpleAes.EncryptAsync(key);

        // Get the encrypted passkey bytes
        byte[] encryptedKeyBytes = Encoding.UTF8.GetBytes(encryptedKey);
        // Encode the encypted passkey length
        byte[] encryptedKeyLength = BitConverter.GetBytes(encryptedKeyBytes.Length);

        byte[] versionBytes = Encoding.UTF8.GetBytes(version);
        byte[] versionLength = BitConverter.GetBytes(versionBytes.Length);

        // Write the encoded encrypted key data
        await fs.WriteAsync(encryptedKeyLength.AsMemory(0, encryptedKeyLength.Length));

        // Write the encrypted key data
        await fs.WriteAsync(encryptedKeyBytes.AsMemory(0, encryptedKeyBytes.Length));

        await fs.WriteAsync(versionLength.AsMemory(0, versionLength.Length));
        await fs.WriteAsync(versionBytes.AsMemory(0, versionBytes.Length));

        // Reserved for future use
        fs.Seek(45, SeekOrigin.Current);

        DirectoryInfo sourceDirInfo = new(sourceFilesPath);

        // Create the gzip stream
        using (GZipStream zipStream = new(fs, CompressionLevel.Optimal, true))
        {
            // Top-level files get an empty directory path, so the reader yields them under their
            // bare file name.
            await CompressFiles(zipStream, sourceDirInfo.GetFiles().Select(a => a.FullName));
            // Compress the rest of the files and sub-directories
            await CompressDirectory(zipStream, sourceDirInfo.GetDirectories());
        }

        await fs.FlushAsync();

        return outputFileName;
    }

    /// <summary>
    /// Decodes the setup.dat file
    /// </summary>
    /// <param name="fs">The filestream</param>
    /// <param name="key">Decoding key</param>
    /// <returns>A list of file streams</returns>
    public static async IAsyncEnumerable<KeyValuePair<string, System.IO.Stream>> ReadDatFile(System.IO.Stream fs, string key, Func<long, Task>? progressCallback = null, Func<long, Task>? maxProgressCallback = null)
    {
        // Set the offset as 5 bytes
        fs.Seek(5, SeekOrigin.Begin);

        // Read the length of the encrypted key
        byte[] keyLengthBytes = new byte[4];
        await fs.ReadAsync(keyLengthBytes, 0, keyLengthBytes.Length).ConfigureAwait(false);

        // Decode the length of the encrypted key
        int keyLength = BitConverter.ToInt32(keyLengthBytes, 0);
        EnsureLengthAvailable(keyLength, fs);

        // Read the encrypted key
        byte[] encryptedKeyBytes = new byte[keyLength];

        await fs.ReadAsync(encryptedKeyBytes, 0, encryptedKeyBytes.Length).ConfigureAwait(false);

        // Decrypt the key
        string decryptedKey = await SimpleAes.DecryptAsync(Encoding.UTF8.GetString(encryptedKeyBytes)).ConfigureAwait(false);

        // Check the key
        if (!decryptedKey.Equals(key))
        {
            // A key mismatch ends the sequence silently instead of throwing.
            yield break;
        }

        // Read the length of the version
        byte[] versionByteLength = new byte[4];
        await fs.ReadAsync(versionByteLength, 0, versionByteLength.Length).ConfigureAwait(false);

        // Decode the length of the version
        int versionLength = BitConverter.ToInt32(versionByteLength, 0);
        EnsureLengthAvailable(versionLength, fs);

        // Read the version
        byte[] versionBytes = new byte[versionLength];

        await fs.ReadAsync(versionBytes, 0, versionBytes.Length).ConfigureAwait(false);

        string version = Encoding.UTF8.GetString(versionBytes);

        // The version is always yielded first, under the fixed name "VersionInformation", ahead of
        // any file entries.
        yield return new KeyValuePair<string, System.IO.Stream>($"VersionInformation", new MemoryStream(Encoding.UTF8.GetBytes(version)));

        // Skip the reserved bytes
        fs.Seek(45, SeekOrigin.Current);
        GZipStream zipStream = new(fs, CompressionMode.Decompress);

        byte[] pathLengthBytes = new byte[4];
        byte[] pathLengthBytes2 = new byte[4];
        byte[] fileNameLengthBytes = new byte[8];

        // Create the gzip stream
        using (zipStream)
        {

            // The whole decompressed body is copied into memory because GZipStream has no Length
            // or Position. EnsureLengthAvailable and the progress callbacks need both.
            await using var zipStreamMemoryStreamDisposable = AsyncDisposableHelpers.AsAsyncDisposable(new MemoryTributary(), out MemoryTributary zipStreamMemoryStream).ConfigureAwait(false);
            Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(zipStreamMemoryStream, "reader");
            await zipStream.CopyToAsync(zipStreamMemoryStream).ConfigureAwait(false);
            zipStreamMemoryStream.Seek(0, SeekOrigin.Begin);

            if (maxProgressCallback is not null)
            {
                // The maximum progress is the decompressed size, so progressCallback positions are
                // in the same units.
                await maxProgressCallback.Invoke(zipStreamMemoryStream.Length).ConfigureAwait(false);
            }

            // Each record is: int32 path length, path, int32 name length, name, int64 content
            // length, then the content. An empty source folder produces no records and no file
            // entries.
            while (zipStreamMemoryStream.Position != zipStreamMemoryStream.Length)
            {
                // Read the lenght of the directory path where the files will be saved
                await zipStreamMemoryStream.ReadAsync(pathLengthBytes, 0, pathLengthBytes.Length).ConfigureAwait(false);

                int pathLength = BitConverter.ToInt32(pathLengthBytes, 0);
                // This rejects negative or oversized lengths read from the data before an array of
                // that size is allocated.
                EnsureLengthAvailable(pathLength, zipStreamMemoryStream);

                // Read the directory path
                byte[] pathNameBytes = new byte[pathLength];
                await zipStreamMemoryStream.ReadAsync(pathNameBytes, 0, pathNameBytes.Length).ConfigureAwait(false);

                string pathName = Encoding.UTF8.GetString(pathNameBytes);

                // Read the lenght of the filename
                await zipStreamMemoryStream.ReadAsync(pathLengthBytes2, 0, pathLengthBytes2.Length).ConfigureAwait(false);

                // Decode the lenght of the filename
                int filenameLength = BitConverter.ToInt32(pathLengthBytes2, 0);
                EnsureLengthAvailable(filenameLength, zipStreamMemoryStream);

                // Read the filename
                byte[] filenameBytes = new byte[filenameLength];
                await zipStreamMemoryStream.ReadAsync(filenameBytes, 0, filenameBytes.Length).ConfigureAwait(false);

                string filename = Encoding.UTF8.GetString(filenameBytes);

                // Clear array data
                Array.Clear(filenameBytes, 0, filenameBytes.Length);

                // Read the file length
                await zipStreamMemoryStream.ReadAsync(fileNameLengthBytes, 0, fileNameLengthBytes.Length).ConfigureAwait(false);

                // Decode the file length
                long fileLength = BitConverter.ToInt64(fileNameLengthBytes, 0);
                EnsureLengthAvailable(fileLength, zipStreamMemoryStream);

                // Clear array data
                Array.Clear(fileNameLengthBytes, 0, fileNameLengthBytes.Length);

                // Read the file contents
                byte[] fileBytes = new byte[fileLength];
                await zipStreamMemoryStream.ReadAsync(fileBytes, 0, fileBytes.Length).ConfigureAwait(false);

                // Directory and file name are joined with a backslash, matching how
                // CompressDirectory builds nested paths.
                string entryPath = !string.IsNullOrEmpty(pathName) ? string.Join("\\", new string[] { pathName, filename }) : filename;
                // Rooted paths and "."/".." segments are rejected, so an entry cannot point
                // outside the extraction folder.
                if (!IsRelativeEntryPath(entryPath))
                {
                    throw new InvalidDataException("Invalid entry path in setup data.");
                }

                // The entry stream is disposed as soon as the consumer asks for the next item, so
                // it must be read before advancing.
                await using (AsyncDisposableHelpers.AsAsyncDisposable(new MemoryTributary(fileBytes), out MemoryTributary memoryStream).ConfigureAwait(false))
                {
                    yield return new KeyValuePair<string, System.IO.Stream>(entryPath, memoryStream);
                }

                // Clear array data
                Array.Clear(fileBytes, 0, fileBytes.Length);
                fileBytes = null;

                if (progressCallback is not null)
                {
                    await progressCallback.Invoke(zipStreamMemoryStream.Position).ConfigureAwait(false);
                }

                // Clear array data
                pathNameBytes = null;
                pathName = null;
                filenameBytes = null;
                filename = null;
                fileBytes = null;
            }
        }
    }

    /// <summary>
    /// Example: with Length 100 and Position 94, a length of 10 throws and a length of 6 passes.
    /// Zero always passes.
    /// </summary>
    private static void EnsureLengthAvailable(long length, System.IO.Stream stream)
    {
        if (length < 0 || length > stream.Length - stream.Position)
        {
            throw new InvalidDataException("Invalid length in setup data.");
        }
    }

    /// <summary>
    /// Both '\\' and '/' count as separators. Empty segments, such as in "a//b" or a trailing
    /// separator, make the path invalid.
    /// </summary>
    private static bool IsRelativeEntryPath(string entryPath)
    {
        if (string.IsNullOrEmpty(entryPath) || Path.IsPathRooted(entryPath))
        {
            return false;
        }

        return !entryPath.Split('\\', '/').Any(segment => segment.Length == 0 || segment == "." || segment == "..");
    }

    private static async Task CompressDirectory(GZipStream zipStream, DirectoryInfo[] directories, string? parentDirName = null)
    {
        //Compress the files and sub-directories of each directory
        foreach (DirectoryInfo dir in directories)
        {
            // Nested names accumulate, e.g. parent "a" and dir "b" give "a\\b". The reader rejoins
            // this with the file name.
            string dirName = parentDirName is not null ? string.Join("\\", new string[] { parentDirName, dir.Name }) : dir.Name;

            // Files are written before subdirectories, depth first, so record order follows that
            // traversal.
            await CompressFiles(zipStream, dir.GetFiles().Select(a => a.FullName), dirName);

            await CompressDirectory(zipStream, dir.GetDirectories(), dirName);
        }
    }

    /// <summary>
    /// Compress the files and store them
    /// </summary>
    /// <param name="zipStream">The Gzip filestream</param>
    /// <param name="filesToCompress">An array of files to compress</param>
    private static async Task CompressFiles(GZipStream zipStream, IEnumerable<string> filesToCompress, string? directoryPath = null)
    {
        //Compress the files in the top directory
        foreach (string file in filesToCompress)
        {
            using FileStream inputFile = File.OpenRead(file);

            // Memory save filename string
            byte[] filenameBytes = Encoding.UTF8.GetBytes(Path.GetFileName(inputFile.Name));
            // This length is an int32 here but the content length is an int64. The reader's 4- and
            // 8-byte buffers must match these sizes.
            byte[] filenameLength = BitConverter.GetBytes(filenameBytes.Length);

            // Memory save file contents length
            byte[] fileBytesLength = BitConverter.GetBytes(inputFile.Length);

            // Memory save directory path
            byte[] directoryPathBytes = Encoding.UTF8.GetBytes(directoryPath ?? string.Empty);
            byte[] directoryPathByteLength = BitConverter.GetBytes(directoryPathBytes.Length);

            // Write the directory path bytes
            await zipStream.WriteAsync(directoryPathByteLength.AsMemory(0, directoryPathByteLength.Length));
            await zipStream.WriteAsync(directoryPathBytes.AsMemory(0, directoryPathBytes.Length));

            // Write the filename length
            await zipStream.WriteAsync(filenameLength.AsMemory(0, filenameLength.Length));

            // Write the filename
            await zipStream.WriteAsync(filenameBytes.AsMemory(0, filenameBytes.Length));

            // Write the file contents length
            await zipStream.WriteAsync(fileBytesLength.AsMemory(0, fileBytesLength.Length));

            // The 64 KiB buffer streams the content, so large files are never held whole in memory
            // while packing.
            byte[] buffer = new byte[4096 * 16];
            int bytesRead = await inputFile.ReadAsync(buffer, 0, buffer.Length);

            while (bytesRead > 0)
            {
                await zipStream.WriteAsync(buffer.AsMemory(0, bytesRead));
                bytesRead = await inputFile.ReadAsync(buffer, 0, buffer.Length);
            }
        }
    }
}
