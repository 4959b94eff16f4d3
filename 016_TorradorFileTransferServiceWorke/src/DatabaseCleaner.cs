/*
 * Runs a one-off set of per-tenant data migrations in the background as soon as the object is
 * built. Link rows in tEvraraDocument are rewritten, blob rows in tEvraraDocumentData are backed
 * up to CSV and moved into compressed files on disk, binary-serialized phone notes are rewritten
 * as JSON, and SAP settings are copied from database options into the worker configuration. The
 * constructor starts one task that runs these four steps in a fixed order and does not wait for
 * it. Each step reads the config file, walks _configuration.Tenants and points a context at that
 * tenant's connection string before querying. Every step catches and logs its own exceptions, so a
 * failure in one does not stop the next.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Torrador.His.EvraraMgmt.Gui.Dms;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Database.Tables;
using Newtonsoft.Json;
using SoftCircuits.CsvParser;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using FileHelper = Torrador.FileTransfer.Service.Common.Helper.FileHelper;
using IxrovoFileHelper = Torrador.IXROVO.Common.Helper.FileHelper;

namespace Torrador.FileTransfer.Service.Worker;

public class DatabaseCleaner
{
    /// <summary>
    /// Context resolved once inside the constructor's task and shared by ConvertPhoneNotices and
    /// ConvertSapSettings, which switch its connection string per tenant; its scope is disposed
    /// when that task ends, so it is only usable while the four steps run.
    /// </summary>
    private IXROVOAppDbContext _database;

    private WorkerConfiguration _configuration;

    /// <summary>
    /// Resolved from the same scope as _database; ReadConfigFile is called at the start of each
    /// step before GetConnection looks up a tenant by name.
    /// </summary>
    private ConfigManager _configManager;

    private ILogger _logger;

    /// <summary>
    /// Kept for CleanTEvraraDocument and ExtractTEvraraDocument, which create their own scope and
    /// context per tenant instead of using _database.
    /// </summary>
    private readonly IServiceScopeFactory _factory;

    public DatabaseCleaner(IServiceScopeFactory factory, ILogger<DatabaseCleaner> logger, WorkerConfiguration configuration)
    {
        _factory = factory;
        _configuration = configuration;

        // The work runs on a thread-pool task, so the constructor returns at once; _database,
        // _logger and _configManager stay null until the task assigns them, and only the four
        // steps below, all called from inside the task, read them.
        Task.Run(async () =>
        {
            using var scope = _factory.CreateScope();
            _database = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>();
            _logger = logger;
            _configManager = scope.ServiceProvider.GetRequiredService<ConfigManager>();

            // Extraction runs before ConvertPhoneNotices because it sets DocumentPath and
            // IsCompressed for blob-backed documents, which the phone-note step then reads from
            // disk.
            await CleanTEvraraDocument().ConfigureAwait(false);
            await ExtractTEvraraDocument().ConfigureAwait(false);
            await ConvertPhoneNotices().ConfigureAwait(false);
            await ConvertSapSettings().ConfigureAwait(false);
        });
    }

    /// <summary>
    /// For every tenant, rewrites each document flagged IsPhoneNotice from a
    /// BinaryFormatter-serialized PhoneNote into a JSON file compressed back at the original
    /// DocumentPath, keeping the previous file with an .old suffix; row changes are saved once per
    /// tenant.
    /// </summary>
    private async Task ConvertPhoneNotices()
    {
        try
        {
            _configManager.ReadConfigFile();

            foreach (var tenant in _configuration.Tenants)
            {
                var connection = _configManager.GetConnection(tenant.Name);
                _database.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                // Clears entities tracked under the previous tenant's connection, so that the
                // SaveChangesAsync below writes only this tenant's updates.
                _database.ChangeTracker.Clear();
                // The HasValue check excludes null flags, and rows flagged false are skipped as
                // well.
                var documents = await _database.tEvraraDocument
                    .Where(d => d.IsPhoneNotice.HasValue &&
                                d.IsPhoneNotice == true).ToListAsync()
                    .ConfigureAwait(false);

                foreach (var doc in documents)
                {
                    // Compressed documents are first unpacked by FileHelper.DecompressFiles, which
                    // is given the ComplaintID string and the temp directory; all yielded streams
                    // are collected before any of them is deserialized.
                    if (doc.IsCompressed)
                    {
                        var streams = new List<Stream>();

                        await foreach (var fileStream in FileHelper.DecompressFiles(
                                           doc.DocumentPath, doc.ComplaintID.ToString(), _logger, _configuration.TempDirectory)
                                           .ConfigureAwait(false))
                        {
                            streams.Add(fileStream);
                        }


                        foreach (var stream in streams)
                        {
                            // Each stream is handled on its own: an exception for one stream is
                            // ignored and the loop moves on to the next, while finally closes the
                            // stream either way.
                            try
                            {
                                var formater = new BinaryFormatter()
                                {
                                    AssemblyFormat = FormatterAssemblyStyle.Simple,
                                    Binder = new BindChanger()
                                };
                                // Deserialization uses a BindChanger as binder together with
                                // simple assembly-name matching; a payload that does not come back
                                // as a PhoneNote fails the cast and ends up in the catch.
                                var note = (PhoneNote)formater.Deserialize(stream);
                                var jsonString = JsonConvert.SerializeObject(note);
                                var directory = Path.GetDirectoryName(doc.DocumentPath);

                                if (directory == null)
                                    throw new InvalidOperationException();

                                // Lower-case GUID name in the document's own folder, for example
                                // 1b4e28ba-2fa1-11d2-883f-0016d3cca427.phoneNote;
                                // FileMode.CreateNew throws if a file with that name already
                                // exists.
                                var tmpFileName = Path.Combine(directory, Guid.NewGuid().ToString().ToLower() + ".phoneNote");
                                await using (new FileStream(tmpFileName, FileMode.CreateNew).AsAsyncDisposable(out var newFileStream).ConfigureAwait(false))
                                await using (new StreamWriter(newFileStream).AsAsyncDisposable(out var writer).ConfigureAwait(false))
                                {
                                    await writer.WriteAsync(jsonString).ConfigureAwait(false);
                                    await writer.FlushAsync().ConfigureAwait(false);
                                }

                                // The original is renamed first so that CompressFile can write to
                                // DocumentPath; File.Move throws if a .old file from an earlier
                                // run already exists, which sends this document to the catch, so
                                // the stored file is not replaced.
                                File.Move(doc.DocumentPath, doc.DocumentPath + ".old");
                                // CompressFile packs the JSON temp file, using the ComplaintID
                                // string, into the original path, so the row's DocumentPath keeps
                                // pointing at the same location.
                                FileHelper.CompressFile(tmpFileName, doc.ComplaintID.ToString(), doc.DocumentPath, true);
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                stream.Close();
                            }
                        }

                        foreach (var stream in streams)
                        {
                            stream.Close();
                        }

                        streams.Clear();
                    }
                    else
                    {
                        // Uncompressed documents are read straight from DocumentPath; after
                        // conversion the row is marked IsCompressed because the new file at that
                        // path is compressed.
                        try
                        {
                            PhoneNote note;
                            await using (File.OpenRead(doc.DocumentPath).AsAsyncDisposable(out var fs).ConfigureAwait(false))
                            {
                                var formater = new BinaryFormatter()
                                {
                                    AssemblyFormat = FormatterAssemblyStyle.Simple,
                                    Binder = new BindChanger()
                                };
                                note = (PhoneNote)formater.Deserialize(fs);
                            }
                            var jsonString = JsonConvert.SerializeObject(note);
                            var directory = Path.GetDirectoryName(doc.DocumentPath);

                            if (directory == null)
                                throw new InvalidOperationException();

                            var tmpFileName = Path.Combine(directory, Guid.NewGuid().ToString().ToLower() + ".phoneNote");

                            await using (new FileStream(tmpFileName, FileMode.CreateNew).AsAsyncDisposable(out var newFileStream).ConfigureAwait(false))
                            await using (new StreamWriter(newFileStream).AsAsyncDisposable(out var writer).ConfigureAwait(false))
                            {
                                await writer.WriteAsync(jsonString).ConfigureAwait(false);
                                await writer.FlushAsync().ConfigureAwait(false);
                            }

                            File.Move(doc.DocumentPath, doc.DocumentPath + ".old");
                            FileHelper.CompressFile(tmpFileName, doc.ComplaintID.ToString(), doc.DocumentPath, true);
                            doc.IsCompressed = true;

                            // Update only marks the row as modified; it is written by the
                            // SaveChangesAsync that follows the document loop.
                            _database.tEvraraDocument
                                .Update(doc);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                await _database.SaveChangesAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error occurred during converting phone notices!");
        }
    }

    /// <summary>
    /// Turns rows whose Name is LINK in any casing, compared via ToUpper, from a link stored in
    /// Description into a regular document. For example, a Description of D:\files\report.pdf gives
    /// Name report.pdf, an empty Description and DocumentPath D:\files\report.pdf.
    /// </summary>
    private async Task CleanTEvraraDocument()
    {
        try
        {
            _configManager.ReadConfigFile();

            foreach (var tenant in _configuration.Tenants)
            {
                var connection = _configManager.GetConnection(tenant.Name);
                // A new scope per tenant gives each tenant its own context, which is disposed when
                // the iteration ends; each command may run for up to an hour.
                using var scope = _factory.CreateScope();
                await using var _ = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>().AsAsyncDisposable(out var database).ConfigureAwait(false);
                database.CommandTimeout = TimeSpan.FromMinutes(60);
                database.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                var links = await database.tEvraraDocument
                                .Where(d => d.Name.ToUpper() == "LINK")
                                .ToListAsync()
                                .ConfigureAwait(false);

                foreach (var link in links)
                {
                    var documentPath = link.Description;
                    // Rows with no path in Description are left untouched, including their LINK
                    // name.
                    if (string.IsNullOrEmpty(documentPath)) continue;

                    // FileInfo only parses the string here, so Name is the last path segment and
                    // the file does not need to exist.
                    var fi = new FileInfo(documentPath);
                    link.Name = fi.Name;
                    link.Description = string.Empty;
                    link.DocumentPath = documentPath;
                    database.tEvraraDocument.Update(link);
                }

                await database.SaveChangesAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error occurred during updating tEvraraDocument!");
        }
    }

    /// <summary>
    /// Moves document contents stored as blob rows in tEvraraDocumentData into compressed files
    /// under the tenant's CommonStoragePath. For a tenant with any non-empty blob, it first writes
    /// semicolon-separated backups of both tables. It then takes each DocumentID in turn,
    /// concatenates its blob rows, decompresses them if the document is flagged as compressed,
    /// compresses the result into a file, updates the document row and deletes the blob rows.
    /// </summary>
    private async Task ExtractTEvraraDocument()
    {
        try
        {
            _configManager.ReadConfigFile();

            foreach (var tenant in _configuration.Tenants)
            {
                var connection = _configManager.GetConnection(tenant.Name);
                using var scope = _factory.CreateScope();
                await using var _ = scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>().AsAsyncDisposable(out var db).ConfigureAwait(false);
                db.CommandTimeout = TimeSpan.FromMinutes(60);
                db.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);

                // EF Core 10 turns "Length > 0" into Any(), which no provider translates for a byte[] column.
                if (await db.tEvraraDocumentData.AnyAsync(d => d.Data != null && d.Data.Length >= 1)
                        .ConfigureAwait(false))
                {
                    // The storage directory is created on demand, and the half-second pause
                    // follows only a fresh creation, before the backup files are written into it.
                    if (!Directory.Exists(tenant.CommonStoragePath))
                    {
                        Directory.CreateDirectory(tenant.CommonStoragePath);

                        await Task.Delay(500).ConfigureAwait(false);
                    }

                    try
                    {
                        // File names carry the local time as day_month_year_hour_minute_second, so
                        // backups from separate runs get separate files; File.Create truncates an
                        // existing file of the same name.
                        await using (File.Create(Path.Combine(tenant.CommonStoragePath,
                                         "tEvraraDocumentData_bak_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") +
                                         ".dat")).AsAsyncDisposable(out var fs).ConfigureAwait(false))
                        {
                            // Rows are semicolon-delimited, and the blob column is written as
                            // Base64 text so that binary content fits into the CSV.
                            using var csv = new CsvWriter(fs, new CsvSettings() { ColumnDelimiter = ';' });

                            csv.WriteRow(new[]
                            {
                                "SeqNum",
                                "DocumentID",
                                "Data",
                                "DataSize"
                            });

                            // Only rows holding at least one byte of data are exported, read
                            // through QueryInChunksOf(5).
                            foreach (var data in db.tEvraraDocumentData
                                         .Where(d => d.Data != null && d.Data.Length >= 1)
                                         .QueryInChunksOf(5))
                            {
                                csv.WriteRow(new[]
                                {
                                    data.SeqNum.ToString(),
                                    data.DocumentID.ToString(),
                                    Convert.ToBase64String(data.Data),
                                    data.DataSize.ToString()
                                });
                            }
                        }

                        await using (File.Create(Path.Combine(tenant.CommonStoragePath,
                                         "tEvraraDocument_bak_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") +
                                         ".dat")).AsAsyncDisposable(out var fs).ConfigureAwait(false))
                        {
                            using var csv = new CsvWriter(fs, new CsvSettings() { ColumnDelimiter = ';' });

                            csv.WriteRow(new[]
                            {
                                "DocumentID",
                                "AttachedBy",
                                "AttachedOn",
                                "CaseIdHospital",
                                "ComplaintID",
                                "DataSize",
                                "Description",
                                "DocumentPath",
                                "FolderID",
                                "IsCompressed",
                                "IsQUAMERA",
                                "IsEmail",
                                "IsPhoneNotice",
                                "IsScan",
                                "MD5Hash",
                                "Name"
                            });

                            // All document rows are exported, not only those with blob data;
                            // AttachedOn uses the universal sortable format u, and a null
                            // AttachedOn passes null for that cell.
                            foreach (var doc in db.tEvraraDocument.QueryInChunksOf(100))
                            {
                                csv.WriteRow(new[]
                                {
                                    doc.DocumentID.ToString(),
                                    doc.AttachedBy.ToString(),
                                    doc.AttachedOn?.ToString("u"),
                                    doc.CaseIdHospital,
                                    doc.ComplaintID.ToString(),
                                    doc.DataSize.ToString(),
                                    doc.Description,
                                    doc.DocumentPath,
                                    doc.FolderID.ToString(),
                                    doc.IsCompressed.ToString(),
                                    doc.IsQUAMERA.ToString(),
                                    doc.IsEmail.ToString(),
                                    doc.IsPhoneNotice.ToString(),
                                    doc.IsScan.ToString(),
                                    doc.MD5Hash,
                                    doc.Name
                                });
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // If either backup fails, the method returns without extracting anything,
                        // and the tenants not yet processed are skipped as well.
                        _logger.LogCritical(exception, "Error during exporting tmdkDocumentData and tmdkDocument. Exiting!");
                        return;
                    }

                    // Distinct DocumentIDs that own at least one non-empty blob row; each one is
                    // processed and saved on its own, so one failing document does not undo the
                    // others.
                    var docs = await db.tEvraraDocumentData
                        .Where(d => d.Data != null && d.Data.Length >= 1)
                        .Select(d => d.DocumentID)
                        .Distinct()
                        .ToListAsync().ConfigureAwait(false);

                    foreach (var doc in docs)
                    {
                        try
                        {

                            var document = await db.tEvraraDocument.FirstOrDefaultAsync(x => x.DocumentID == doc)
                                .ConfigureAwait(false);
                            // Blob rows whose DocumentID has no matching document row are left in
                            // place.
                            if (document == null) continue;
                            var fileName = IxrovoFileHelper.GetEncryptedFtsFileName(document.Name);

                            var pathToSave = Path.Combine(tenant.CommonStoragePath, fileName);

                            // A document whose target file already exists is skipped, leaving its
                            // blob rows and its row values unchanged.
                            if (File.Exists(pathToSave)) continue;

                            var tempPathToSave = pathToSave + ".temp";

                            // Blob parts are ordered by SeqNum, null parts are dropped and the
                            // rest are concatenated; for example, parts of 3 and 2 bytes with
                            // SeqNum 1 and 2 give one 5-byte array with the first part's bytes
                            // first.
                            var data = (await db.tEvraraDocumentData.Where(d => d.DocumentID == doc).OrderBy(x => x.SeqNum).Select(x => x.Data)
                                   .ToListAsync()
                                   .ConfigureAwait(false))
                                   .Where(x => x != null).SelectMany(x => x!).ToArray();

                            if (data == null) continue;

                            using var ms = new MemoryStream(data.Length);

                            await ms.WriteAsync(data)
                                .ConfigureAwait(false);

                            // Rewinds the buffer so that the GZip reader or SaveToDisk starts
                            // reading at byte 0.
                            ms.Seek(0, SeekOrigin.Begin);

                            // For a document flagged IsCompressed, the concatenated blob is read
                            // as GZip data and unpacked, so the temp file holds the raw content.
                            if (document.IsCompressed)
                            {
                                using var decompressedMs = new MemoryStream();
                                await using (new GZipStream(ms, CompressionMode.Decompress).AsAsyncDisposable(out var gzip).ConfigureAwait(false))
                                {
                                    await gzip.CopyToAsync(decompressedMs)
                                    .ConfigureAwait(false);
                                }

                                decompressedMs.Seek(0, SeekOrigin.Begin);
                                await IxrovoFileHelper.SaveToDisk(tempPathToSave, decompressedMs)
                                .ConfigureAwait(false);
                            }
                            else
                            {
                                await IxrovoFileHelper.SaveToDisk(tempPathToSave, ms)
                                    .ConfigureAwait(false);
                            }

                            // The raw content written to pathToSave.temp is then compressed into
                            // pathToSave, using the ComplaintID string.
                            FileHelper.CompressFile(tempPathToSave, document.ComplaintID!.ToString(), pathToSave, true);
                            // DataSize records the stored blob length before any GZip
                            // decompression, not the size of the file that was written;
                            // IsCompressed becomes true because the new file is compressed.
                            document.DataSize = data.Length;
                            document.DocumentPath = pathToSave;
                            // The hash is taken from the final compressed file, after CompressFile
                            // has written it.
                            document.MD5Hash = IxrovoFileHelper.HashFile(pathToSave);
                            document.IsCompressed = true;

                            db.tEvraraDocument.Update(document);
                            // The document update and the removal of its blob rows go through a
                            // single SaveChangesAsync call, which EF Core wraps in one
                            // transaction.
                            db.tEvraraDocumentData.RemoveRange(
                                db.tEvraraDocumentData.Where(x => x.DocumentID == doc));

                            await db.SaveChangesAsync().ConfigureAwait(false);

                            GC.Collect();
                        }
                        catch (Exception exception)
                        {
                            _logger.LogError(exception, "An error occurred during extracting doc '{DocId}' tEvraraDocumentData!", doc);
                        }
                    }

                    await db.SaveChangesAsync().ConfigureAwait(false);
                    GC.Collect();
                }
            }
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "An error occurred during extracting tEvraraDocumentData!");
        }
    }

    /// <summary>
    /// Copies SAP settings from a tenant's tEvraraOptionen rows into its configuration when the
    /// tenant has no SapConfig yet and the INKA_TRANSFER_OPTION value parses to 3. The
    /// configuration is saved once, after all tenants are processed, and only if at least one
    /// tenant changed.
    /// </summary>
    private async Task ConvertSapSettings()
    {
        try
        {
            _configManager.ReadConfigFile();
            bool hasChanges = false;
            foreach (var tenantConfig in _configuration.Tenants)
            {
                var dbConnection = _configManager.GetConnection(tenantConfig.Name);
                // Tenants for which GetConnection returns null are skipped.
                if (dbConnection != null)
                {
                    _database.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(dbConnection);
                    _database.ChangeTracker.Clear();

                    // Option keys are compared after trimming, so a key stored with padding still
                    // matches, and FirstOrDefaultAsync gives null when a key is missing.
                    var inkaTransferOption = await _database.tEvraraOptionen.FirstOrDefaultAsync(o => o.OptionsKey.Trim() == "INKA_TRANSFER_OPTION").ConfigureAwait(false);
                    var rzvUrlOption = await _database.tEvraraOptionen.FirstOrDefaultAsync(o => o.OptionsKey.Trim() == "RZV_URL").ConfigureAwait(false);
                    var rzvTenantOption = await _database.tEvraraOptionen.FirstOrDefaultAsync(o => o.OptionsKey.Trim() == "RZV_MANDANT").ConfigureAwait(false);
                    var rzvInstitutionOption = await _database.tEvraraOptionen.FirstOrDefaultAsync(o => o.OptionsKey.Trim() == "RZV_INSTITUTION").ConfigureAwait(false);
                    var rzvUserOption = await _database.tEvraraOptionen.FirstOrDefaultAsync(o => o.OptionsKey.Trim() == "RZV_USER").ConfigureAwait(false);
                    var rzvUserPwd = await _database.tEvraraOptionen.FirstOrDefaultAsync(o => o.OptionsKey.Trim() == "RZV_SAPUSERPWD").ConfigureAwait(false);

                    // For example, a value of " 3 " trims to 3 and builds an RZV SapConfig, while
                    // 2 or an empty value leaves the tenant unchanged; a non-numeric value makes
                    // Convert.ToInt16 throw, which ends the whole method in the catch without
                    // saving.
                    if (tenantConfig.SapConfig == null && inkaTransferOption != null
                                                       && inkaTransferOption.Value != null
                                                       && !string.IsNullOrEmpty(inkaTransferOption.Value.Trim())
                                                       && Convert.ToInt16(inkaTransferOption.Value.Trim()) == 3)
                    {
                        // A missing option leaves its property null, and values are trimmed before
                        // they are stored.
                        tenantConfig.SapConfig = new SapConfig()
                        {
                            Mode = SapMode.RZV,
                            InkaEndpointUrl = rzvUrlOption?.Value.Trim(),
                            Tenant = rzvTenantOption?.Value.Trim(),
                            Institution = rzvInstitutionOption?.Value.Trim(),
                            Username = rzvUserOption?.Value.Trim(),
                            Password = rzvUserPwd?.Value.Trim()
                        };

                        hasChanges = true;
                    }
                }
            }

            if (hasChanges)
            {
                _configuration.Save();
            }
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "An error occurred during updating appSettings!");
        }
    }
}
