/*
 * Decides whether MBEG is active for a hospital IK by keeping per-IK flags in a dictionary that is
 * cached as AES-encrypted JSON under the worker temp directory. The constructor wipes that
 * directory, so a first IsMbegLicensed call normally finds no cache. It then falls back to
 * UpdateLicenseInformationFromCampusManager, which combines the campus manager response with the
 * local LicenseManager IK list and writes the dictionary through Flush. ReadLicenseFile reloads
 * that file into LicenseData, where a "*" entry takes precedence over per-IK entries.
 */
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.CampusLicense.Manager.Client;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Licensing;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Security.Cryptography;

namespace Torrador.FileTransfer.Service.Common.Licensing;

public class MdmCampusLicenseService : IMdmCampusLicenseService
{
    private readonly WorkerConfiguration _workerConfiguration;
    private readonly ILogger<MdmCampusLicenseService> _logger;
    private readonly string _campusDirectory;
    /// <summary>
    /// ReadLicenseFile and Flush both combine this name with _campusDirectory, so they read and
    /// write the same file.
    /// </summary>
    private readonly string _campusLicenseFile = "license.dat";

    /// <summary>
    /// ReadLicenseFile clears the current instance and then assigns a new one, so a reference taken
    /// earlier ends up empty.
    /// </summary>
    public ConcurrentDictionary<string, IkLicenseData> LicenseData { get; private set; } = new();

    public MdmCampusLicenseService(WorkerConfiguration workerConfiguration, ILogger<MdmCampusLicenseService> logger)
    {
        _workerConfiguration = workerConfiguration;
        _logger = logger;
        // Deleting the folder on construction keeps a cache left from an earlier run from being
        // reused.
        _campusDirectory = Path.Combine(workerConfiguration.TempDirectory, "Campus");

        try
        {
            if (Directory.Exists(_campusDirectory))
            {
                Directory.Delete(_campusDirectory, true);
            }
            Directory.CreateDirectory(_campusDirectory);
        }
        catch (Exception ex)
        {
            // A failure here is only logged. Later reads then find no file, and Flush can throw
            // when it creates the file.
            _logger.LogError(ex, "An error occurred during delete or create directory for campus");
        }
    }

    public async Task<bool> IsMbegLicensed(string ikHospital)
    {
        _logger.LogInformation("Start searching for license.dat file");

        // This call returns false only when the file is missing. Decryption or JSON errors are
        // rethrown and leave this method, because the call sits outside the try.
        var read = await ReadLicenseFile().ConfigureAwait(false);

        if (!read)
        {
            _logger.LogWarning("Unable to read license.dat file");

            _logger.LogInformation("Trying to update license information from Campus Manager");

            // Called with no context, so the log entries it writes carry no job id.
            await UpdateLicenseInformationFromCampusManager().ConfigureAwait(false);

            read = await ReadLicenseFile().ConfigureAwait(false);
            if (!read)
            {
                _logger.LogCritical("Unable to read license.dat file after updating license information from Campus Manager");
                return false;
            }
        }

        try
        {
            // DeserializeObject returns null for the JSON text null, which Flush writes when
            // LicenseData itself was null.
            if (LicenseData == null)
            {
                _logger.LogWarning("LicenseData is null");
                return false;
            }
            // The wildcard wins over the specific entry. For example, {"*": false, "123": true}
            // gives false for IK "123".
            if (LicenseData.TryGetValue("*", out IkLicenseData? ikLicenseData))
            {
                _logger.LogInformation("Generic license data found");
                _logger.LogInformation("IsMbegActive: {IsMbegActive} for IK '*'", ikLicenseData?.IsMbegActive ?? false);
                return ikLicenseData?.IsMbegActive ?? false;
            }
            // An IK without an entry counts as not licensed. A null ikHospital makes TryGetValue
            // throw, and the catch below turns that into false.
            if (!LicenseData.TryGetValue(ikHospital, out IkLicenseData? ikLicenseDataTemp))
                return false;

            _logger.LogInformation("License data found for IK {IkHospital}", (object)ikHospital);
            _logger.LogInformation("IsMbegActive: {IsMbegActive} for IK '{IkHospital}'", ikLicenseDataTemp?.IsMbegActive ?? false, ikHospital);
            return ikLicenseDataTemp?.IsMbegActive ?? false;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error occurred in IsMbegLicensed");
        }
        return false;
    }

    public async Task UpdateLicenseInformationFromCampusManager(PerformContext context = null)
    {
        try
        {
            var mdmCampusLicenseManager = new MdmCampusLicenseManager(_logger, _workerConfiguration.ProxyUrl,
                _workerConfiguration.ProxyUser, _workerConfiguration.ProxyPassword, _workerConfiguration.UseSystemProxy);

            IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(_workerConfiguration.IXROVOAppPath, "_workerConfiguration.IXROVOAppPath");
            string licenseFile = Path.Combine(_workerConfiguration.IXROVOAppPath, "license", "3MMDKManagement.liz");
            // Passes a factory instead of an open stream, so the client decides when the license
            // file is opened.
            MdmCustomerIsActiveResult response = await mdmCampusLicenseManager.IsActive(() =>
                new FileStream(licenseFile, FileMode.Open, FileAccess.Read, FileShare.Read)).ConfigureAwait(false);

            ArgumentNullException.ThrowIfNull(response, "Response was null");
            // An error, an expired license or empty IkLicenseData all return without changing
            // LicenseData or the cache. When no cache exists yet, the second read in
            // IsMbegLicensed therefore still fails.
            if (response.HasError)
            {
                _logger.LogError(context?.BackgroundJob.Id, "Response has errors!");
                foreach (string error in response.Errors)
                {
                    _logger.LogError(context?.BackgroundJob.Id, "Response Error: {ResponseError}", error);
                }
                return;
            }

            if (response.IsExpired)
            {
                _logger.LogWarning(context?.BackgroundJob.Id, "The license is expired! Cancelling now!");
                return;
            }

            if (!response.IkLicenseData.Any())
            {
                _logger.LogWarning(context?.BackgroundJob.Id, "Response IkLicenseData returned no data! Cancelling now!");
                return;
            }

            LicenseManager.InitStatic(_workerConfiguration.IXROVOAppPath);

            // Only the local IK list drives the loop, so IKs that appear only in the response are
            // ignored.
            bool isSingleIk = LicenseManager.Instance.IkList.Count == 1;
            foreach (string ik in LicenseManager.Instance.IkList)
            {
                IkLicenseData? ikLicenseData = null;
                // When LicenseData is null the comparison yields null rather than false. No entry
                // is added, ikLicenseData stays null and the IK is skipped. Existing entries are
                // reused and reset to false below.
                if (LicenseData?.TryGetValue(ik, out ikLicenseData) == false)
                {
                    ikLicenseData = new IkLicenseData();
                    LicenseData.TryAdd(ik, ikLicenseData);
                }

                if (ikLicenseData != null)
                {
                    ikLicenseData.IsMbegActive = false;

                    // Example: with local IKs [A, B] and a response holding only B, A stays false
                    // and the loop moves on to B. With the single IK [A], A takes the local
                    // MBEGLicensed value and the loop ends.
                    if (!response.IkLicenseData.TryGetValue(ik, out var data))
                    {
                        _logger.LogError(context?.BackgroundJob.Id, "IK {Ik} is missing in response IkLicenseData!", ik);
                        if (isSingleIk)
                        {
                            _logger.LogError(context?.BackgroundJob.Id, "Single IK detected, but IK {Ik} is missing in response IkLicenseData!", ik);
                            _logger.LogInformation("Checking if MBEG is licensed in license file");

                            if (LicenseManager.Instance.MBEGLicensed)
                            {
                                ikLicenseData.IsMbegActive = true;
                                _logger.LogInformation(context?.BackgroundJob.Id, "MBEG is licensed for single ik. IsMbegActive is valid for IK: {Ik}", ik);
                                break;
                            }

                            _logger.LogWarning(context?.BackgroundJob.Id, "MBEG is not licensed for single ik. IsMbegActive is invalid for IK: {Ik}", ik);
                            break;
                        }

                        continue;
                    }

                    // Both the local license and the response entry must grant MBEG. If either is
                    // false, the flag stays false.
                    if (LicenseManager.Instance.MBEGLicensed)
                    {
                        if (!data.IsMbegActive)
                        {
                            _logger.LogWarning(context?.BackgroundJob.Id, "MBEG is licensed for campus, but not for IK: {Ik}", ik);
                        }
                        else
                        {
                            ikLicenseData.IsMbegActive = true;
                            _logger.LogInformation(context?.BackgroundJob.Id, "MBEG is licensed for campus. IsMbegActive is valid for IK: {Ik}", ik);
                        }
                    }
                }
            }

            // The cache is written only after every IK has been processed. The catch below logs
            // and rethrows, so callers see the failure.
            await Flush().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "MdmCampusLicenseService::UpdateLicenseInformationFromCampusManager exit because of an error");
            throw;
        }
    }

    private async Task<bool> ReadLicenseFile()
    {
        var filePath = Path.Combine(_campusDirectory, _campusLicenseFile);
        try
        {
            if (!File.Exists(filePath))
            {
                _logger.LogWarning("License file not found");
                return false;
            }
            // Flush writes the file as the IV bytes first and the ciphertext after them.
            using var fileStream = new FileStream(filePath, FileMode.Open);
            using Aes aes = Aes.Create();

            byte[] iv = new byte[aes.IV.Length];
            int numBytesToRead = aes.IV.Length;
            int numBytesRead = 0;
            // Loops because Read can return fewer bytes than requested. The loop stops early at
            // end of file.
            while (numBytesToRead > 0)
            {
                int n = fileStream.Read(iv, numBytesRead, numBytesToRead);
                if (n == 0) break;

                numBytesRead += n;
                numBytesToRead -= n;
            }

            // This must be the same key that Flush uses. Changing only one of them makes existing
            // cache files unreadable.
            byte[] key = "KEY_PLACEHOLDER_32_BYTES_LONG!!!"u8.ToArray();
            using var cryptStream = new CryptoStream(fileStream, aes.CreateDecryptor(key, iv), CryptoStreamMode.Read);
            using var reader = new StreamReader(cryptStream);

            var json = await reader.ReadToEndAsync().ConfigureAwait(false);
            LicenseData?.Clear();
            LicenseData = JsonConvert.DeserializeObject<ConcurrentDictionary<string, IkLicenseData>>(json);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error occurred in {Function}", nameof(ReadLicenseFile));
            throw;
        }

        return true;
    }

    public async Task Flush()
    {
        var filePath = Path.Combine(_campusDirectory, _campusLicenseFile);
        try
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            await Task.Delay(500).ConfigureAwait(false);

            using var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
            using Aes aes = Aes.Create();

            byte[] key = "KEY_PLACEHOLDER_32_BYTES_LONG!!!"u8.ToArray();
            aes.Key = key;

            // Aes.Create generates a fresh random IV. It is written in clear ahead of the
            // ciphertext so ReadLicenseFile can recover it.
            byte[] iv = aes.IV;
            fileStream.Write(iv, 0, iv.Length);

            using var cryptStream = new CryptoStream(fileStream, aes.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            // The using declarations dispose in reverse order when the method ends. The writer is
            // disposed before the CryptoStream, which then writes the final padded block before
            // the file is closed.
            using var writer = new StreamWriter(cryptStream);

            await writer.WriteAsync(JsonConvert.SerializeObject(LicenseData)).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error occurred in {Function}", nameof(Flush));
            throw;
        }
    }

    public class IkLicenseData
    {
        /// <summary>
        /// Serialized by name into the cached JSON, so renaming this property makes older cache
        /// files read as false.
        /// </summary>
        public bool IsMbegActive { get; set; }
    }
}
