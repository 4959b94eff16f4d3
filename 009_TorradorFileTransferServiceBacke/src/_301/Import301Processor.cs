/*
 * Runs as a Hangfire job per tenant that imports §301 EDIFACT files from a KH and a KK source
 * folder into the tenant's database. LoadConfiguration must succeed first: it fills the paths,
 * database credentials, connection string and the `_importLogs` query that every later step reads.
 * ImportAndLog then collects files that have no finished import-log entry for the same name and
 * MD5 checksum. For each such file, ImportFile copies it under a new name and runs the external
 * importer on it. It then parses the messages into the database through the DTO mapper and the
 * ANFM/MBEG conversion, and finally archives the file. Each file's log row goes from status 0 when
 * it is added to status 2 when it is finished, or to a separate -1 row when no matching entry is
 * found at the end.
 */
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using AutoMapper.Internal;
using EdiFabric.Core.Model.Edi.Edifact;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Backend.Processor._301.Extensions;
using Torrador.FileTransfer.Service.Backend.Processor.Hangfire.Attributes;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Security.Encryption;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using EntityFrameworkQueryableExtensions = Microsoft.EntityFrameworkCore.EntityFrameworkQueryableExtensions;
using File = System.IO.File;

namespace Torrador.FileTransfer.Service.Backend.Processor._301;

/// <summary>
/// Paths, credentials and the import-log query are instance state written by LoadConfiguration, and
/// the other methods assume that call returned true before they run.
/// </summary>
public class Import301Processor : BaseBackgroundProcessor<Import301Processor>
{
    /// <summary>
    /// Assigned only in LoadConfiguration. ImportAndLog throws into its own catch when this is
    /// still null, while FindDocumentLog treats null as "no log entry exists".
    /// </summary>
    private IQueryable<tEvraraImportServiceLog>? _importLogs;

    public static bool Activated { get; set; } = true;
    public static string StateDescription { get; } = "letzter §301 Import am:";
    public static string StateName { get; } = "last301ImportDate";
    /// <summary>
    /// Bare file name of the external importer; LoadConfiguration appends it to the configured or
    /// default folder to form ImportExePath.
    /// </summary>
    private static string ImportExe { get; } = "IMPORT301.EXE";

    /// <summary>
    /// Hands the shared services to the base processor and keeps the parser and mapper that
    /// ImportMessageToDatabase and ImportAnfmOrMbegMessage need.
    /// </summary>
    public Import301Processor(
        IServiceProvider serviceProvider,
        WorkerConfiguration workerConfiguration,
        ConfigManager configManager,
        MessageHelper301 messageHelper301,
        Import301DtoMapper<IXROVOAppDbContext> import301DtoMapper,
        ILogger<Import301Processor> logger
    )
        : base(serviceProvider, workerConfiguration, configManager, logger)
    {
        MessageHelper301 = messageHelper301;
        Import301DtoMapper = import301DtoMapper;
    }

    /// <summary>
    /// Leaves MessageHelper301 and Import301DtoMapper null, so the two message import methods throw
    /// from their null check when called on an instance built this way.
    /// </summary>
    public Import301Processor() { }
    /// <summary>
    /// Set by LoadConfiguration only when a source path is not local, and true only when both
    /// network user name and password are non-empty.
    /// </summary>
    protected bool UseNetworkDrive { get; set; }
    protected string TargetPath { get; set; } = string.Empty;
    private string SourceKhPath { get; set; } = string.Empty;
    private string SourceKkPath { get; set; } = string.Empty;
    private string ConnectionName { get; set; } = string.Empty;
    private string ImportExePath { get; set; } = string.Empty;
    /// <summary>
    /// When true, BuildArgString4Exe adds the /log switch and trace-logs the command line with the
    /// password masked.
    /// </summary>
    private bool JobDeepLogging { get; set; } = true;
    private string DbServer { get; set; } = string.Empty;
    private string DbDatabase { get; set; } = string.Empty;
    private string DbUserName { get; set; } = string.Empty;
    /// <summary>
    /// Kept as read from the connection data; BuildArgString4Exe decrypts it only while building
    /// the importer arguments.
    /// </summary>
    private string DbPwd { get; set; } = string.Empty;
    protected string NetworkUserName { get; set; } = string.Empty;
    /// <summary>
    /// Holds the already decrypted value, unlike DbPwd.
    /// </summary>
    protected string NetworkPassword { get; set; } = string.Empty;

    protected MessageHelper301 MessageHelper301 { get; private set; }
    public Import301DtoMapper<IXROVOAppDbContext> Import301DtoMapper { get; }

    [SkipWhenPreviousJobIsRunning]
    public override Task Execute(PerformContext context, string tenantName, CancellationToken cancellationToken)
    {
        // When the tenant's configuration cannot be loaded or the settings check fails, the job ends
        // as a completed task and nothing is imported in this run.
        return !LoadConfiguration(tenantName, Logger, context) || !CheckSetting(context)
            ? Task.CompletedTask
            : ImportAndLog(tenantName, DbContext, Logger, context, cancellationToken);
    }

    /// <summary>
    /// Only a missing importer executable makes this return false; missing KH source or target
    /// folders are logged as warnings and created. Any exception, including the one thrown for the
    /// executable, is caught and turned into false, so Execute skips the run.
    /// </summary>
    private bool CheckSetting(PerformContext context)
    {
        try
        {
            Logger.LogDebug(context?.BackgroundJob.Id, "Check settings...");
            if (!Directory.Exists(SourceKhPath))
            {
                Logger.LogWarning(context?.BackgroundJob.Id, "SourceKhPath: {SourceKhPath} not found", SourceKhPath);
                Directory.CreateDirectory(SourceKhPath);
            }

            if (!Directory.Exists(TargetPath))
            {
                Logger.LogWarning(context?.BackgroundJob.Id, "TargetPath: {TargetPath} not found", TargetPath);
                // ReSharper disable once AssignNullToNotNullAttribute
                Directory.CreateDirectory(TargetPath);
            }

            // Checked here and again in ImportData2Db before each start, because the executable
            // could disappear between the check and the import.
            if (!File.Exists(ImportExePath))
            {
                Logger.LogError(context?.BackgroundJob.Id, "Import301Processor: \"{ImportExePath}\" not found!", ImportExePath);
                throw new Exception("Import301Processor: \"" + ImportExePath + "\" kann nicht gefunden!");
            }

            return true;
        }
        catch (Exception ex)
        {
            Logger.LogError(
                context?.BackgroundJob.Id,
                ex,
                "An error occurred during Import301Processor::CheckSetting"
            );
            return false;
        }
    }

    /// <summary>
    /// Loads the whole import log once, then walks KH files before KK files and imports them one at
    /// a time in order. It saves the context after each file, so earlier files stay committed if a
    /// later one fails. An exception that escapes ImportFile ends the whole run after a critical
    /// log entry. The outer catch then logs it and the task still completes normally, leaving the
    /// rest for the next run.
    /// </summary>
    private async Task ImportAndLog(string tenantName, IXROVOAppDbContext db, ILogger logger, PerformContext? context,
        CancellationToken cancellationToken)
    {
        try
        {
            var countFilesKh = 0;
            var countFilesKk = 0;

            // Null only when LoadConfiguration did not get as far as assigning the query; the
            // exception lands in the outer catch and nothing is imported.
            Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(_importLogs, nameof(_importLogs));
            logger.LogDebug("Loading filtered import logs...");
            // Materialising the log once lets the per-file filter lambdas below check an in-memory
            // list instead of querying the database for every file.
            var filteredImportLogs = await EntityFrameworkQueryableExtensions.ToListAsync(_importLogs, cancellationToken).ConfigureAwait(false);

            logger.LogDebug("Loading file list...");
            var filesToHandle = GetFiles(
                SourceKhPath,
                tenantName,
                SourceFileType.KhFile,
                logger,
                context,
                cancellationToken,
                info =>
                {
                    // Matches name and content checksum, so a file with the same name but new
                    // content is imported again. A log row with status 0 (started, not finished)
                    // does not block a retry either; only status 1 or higher counts as done.
                    var md5 = ImportServiceHelper.GetMd5OfFileContent(info.FullName);
                    return !filteredImportLogs.Any(d =>
                        d.Filename == info.Name && d.Status >= 1 && d.Checksum == md5);
                }
            ).Concat(
                GetFiles(
                    SourceKkPath,
                    tenantName,
                    SourceFileType.KkFile,
                    logger,
                    context,
                    cancellationToken,
                    info =>
                    {
                        var md5 = ImportServiceHelper.GetMd5OfFileContent(info.FullName);
                        return !filteredImportLogs.Any(d =>
                            d.Filename == info.Name && d.Status >= 1 && d.Checksum == md5);
                    }
                )
            );

            foreach (var item in filesToHandle)
            {
                try
                {
                    // Returning here keeps everything already saved for earlier files; the current
                    // file is left untouched for the next run.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    logger.LogDebug(context?.BackgroundJob.Id, "Start import file '{File}'", item.file);
                    await ImportFile(db, item.file, item.sourceFileType == SourceFileType.KkFile, logger, context, cancellationToken).ConfigureAwait(false);
                    if (item.sourceFileType == SourceFileType.KhFile)
                    {
                        // The counters only feed the debug messages; each file is handled
                        // sequentially.
                        Interlocked.Increment(ref countFilesKh);
                        logger.LogDebug(context?.BackgroundJob.Id, "Import KH ({CountKh})", countFilesKh);
                    }
                    else
                    {
                        Interlocked.Increment(ref countFilesKk);
                        logger.LogDebug(context?.BackgroundJob.Id, "Import KK ({CountKk})", countFilesKk);
                    }

                    // Persists this file's log changes. ImportFile catches its own errors outside
                    // unit tests, so a failed import still stores its status-0 row. The filter
                    // above does not count that row as done, which lets the file be retried, and
                    // FindDocumentLog then reuses the stored target name.
                    await db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    logger.LogCritical(context?.BackgroundJob.Id, e,
                        "An error occurred during consume imported file!");

                    // Rethrowing stops the loop, so one failing file blocks the files after it
                    // until the next run.
                    throw;
                }
            }
        }
        catch (Exception ex)
        {
            logger.LogError(context?.BackgroundJob.Id, ex, "An error occurred during Import301Processor::ImportAndLog()");
        }
    }

    /// <summary>
    /// Lists files under folder and its subfolders for one source type, using the tenant's §301
    /// settings. An empty include pattern becomes "*". A file must have its last write time inside
    /// the configured window, which defaults to a wide fixed range, and must pass filterFiles when
    /// given. Results are ordered by creation time, oldest first. Because this is an iterator, none
    /// of this runs until the caller enumerates it, and GetConfig throws at that point for an
    /// unknown tenant.
    /// </summary>
    protected IEnumerable<(string file, SourceFileType sourceFileType)> GetFiles(string folder, string tenantName,
        SourceFileType sourceFileType, ILogger logger, PerformContext? context, CancellationToken cancellationToken,
        Func<FileInfo, bool>? filterFiles = null)
    {
        var config301 = GetConfig(tenantName);

        // Example: an IncludePattern of " *.edi " is trimmed to "*.edi"; null or empty gives "*",
        // which matches every file.
        var includePattern = string.IsNullOrEmpty(config301?.IncludePattern)
            ? "*"
            : config301.IncludePattern.Trim();
        // The exclude pattern is applied twice: first files whose name ends with it are dropped,
        // then in the final loop names containing it anywhere. With ".tmp", "a.tmp" goes in the
        // first step and "a.tmp.bak" in the second.
        var excludePattern = string.IsNullOrEmpty(config301?.ExcludePattern)
            ? null
            : config301.ExcludePattern.Trim();
        var directoryInfo = new DirectoryInfo(folder);

        logger.LogDebug(context?.BackgroundJob.Id, "Loading files from '{Folder}' with pattern '{Pattern}' and exclude pattern '{ExcludePattern}'...", folder, includePattern,
            excludePattern ?? "<none>");
        // Start and end are compared inclusively against LastWriteTime, so a file written exactly
        // at either bound is kept.
        var start = config301?.StartDate ?? new(2000, 1, 1);
        var end = config301?.EndDate ?? new DateTime(2099, 12, 31);

        logger.LogDebug("Start date: {StartDate}, End date: {EndDate}", start, end);
        IList<FileInfo> files = directoryInfo.EnumerateFiles(includePattern.Trim(), SearchOption.AllDirectories)
            .Where(f => excludePattern is null || !f.Name.EndsWith(excludePattern, StringComparison.OrdinalIgnoreCase))
            .ToList();

        if (filterFiles is not null)
        {
            // The date check comes before filterFiles and && short-circuits, so the MD5 computed
            // inside the filter is only calculated for files inside the window.
            files = files.Where(file => file.LastWriteTime >= start && file.LastWriteTime <= end && filterFiles(file))
                .OrderBy(file => file.CreationTime).Distinct().ToList();
        }
        else
        {
            files = files.Where(file => file.LastWriteTime >= start && file.LastWriteTime <= end)
                .OrderBy(file => file.CreationTime).Distinct().ToList();
        }

        logger.LogDebug("Found {Count} files", files.Count);
        var fileNames = string.Join(Environment.NewLine, files.Select(f => f.FullName));

        logger.LogTrace(context?.BackgroundJob.Id, "{FileNames}", fileNames);
        // TakeWhile stops yielding as soon as cancellation is requested, even in the middle of a
        // folder; each tuple carries the full path and the type of the folder it came from.
        foreach (var file in files
                     .ToList()
                     .TakeWhile(_ => !cancellationToken.IsCancellationRequested)
                     .Where(file => string.IsNullOrWhiteSpace(excludePattern) ||
                                    !file.Name.Contains(excludePattern, StringComparison.OrdinalIgnoreCase))
                )
            yield return (file.FullName, sourceFileType);
    }

    /// <summary>
    /// Returns the files ordered by a string key built from their UNB header date and time plus
    /// their last write time. The key builder catches its own errors and returns an empty key
    /// instead of throwing. Such files therefore stay in the result with that empty key, and the
    /// outer catch only sees errors raised outside it.
    /// </summary>
    protected IEnumerable<(FileInfo file, string earliestMessageTime)> SortFilesWithUnb(
        IEnumerable<FileInfo> fileInfos,
        PerformContext? context
    )
    {
        IList<(FileInfo file, string earliestMessageTime)> filesWithEarliestMessageTime =
            new List<(FileInfo file, string earliestMessageTime)>();
        foreach (var fileInfo in fileInfos)
        {
            try
            {
                var earliestMessageTime = GetEarliestMessageTime(fileInfo);
                filesWithEarliestMessageTime.Add((fileInfo, earliestMessageTime));
            }
            catch (Exception e)
            {
                Logger.LogError(context?.BackgroundJob.Id, e, "No UNB found in file '{FileInfoFullName}",
                    fileInfo.FullName);
            }
        }

        filesWithEarliestMessageTime =
            filesWithEarliestMessageTime.OrderBy(f => f.earliestMessageTime).ToList();
        return filesWithEarliestMessageTime;

        string GetEarliestMessageTime(FileInfo file)
        {
            try
            {
                // The pattern needs UNOC syntax with a one-digit version, two nine-digit party
                // identifiers and then a six-digit date, a colon and a four-digit time. When it
                // does not match, the key holds only the write-time part after the hyphen.
                var match = Regex.Match(System.IO.File.ReadAllText(file.FullName),
                    @"UNB\+UNOC\:\d\+\d{9}\+\d{9}\+(?<CreationDate>\d{6}):(?<CreationTime>\d{4})");
                var messageTime = "";
                if (match.Success)
                    if (match.Groups["CreationDate"] != null)
                    {
                        var date = match.Groups["CreationDate"].Value;
                        var time = match.Groups["CreationTime"].Value;
                        messageTime = date + time;
                    }

                // The key is the date digits, then the time digits, then a hyphen and the last
                // write time as yyyyMMdd-HHmmss. Files with the same header time are therefore
                // ordered by write time.
                return $"{messageTime}-{file.LastWriteTime:yyyyMMdd-HHmmss}";
            }
            catch (Exception e)
            {
                Logger.LogError(context?.BackgroundJob.Id, e,
                    "Import301Processor::SortFilesWithUnb: An error occurred during GetEarliestMessageTime1({FileFullName})", file.FullName);
                return string.Empty;
            }
        }
    }


    /// <summary>
    /// Skips files whose log entry already has status 1 or higher. Otherwise it copies the file
    /// into the target folder under the name from FindDocumentLog and runs the importer. It then
    /// stores the parsed messages, runs the importer a second time and marks the log entry
    /// finished. Last, it moves the file into the archive subfolder. Errors are logged and
    /// swallowed so the caller continues, except under NUnit where they are rethrown.
    /// </summary>
    protected async Task ImportFile(IXROVOAppDbContext db, string file, bool isKk, ILogger logger, PerformContext? context,
        CancellationToken cancellationToken)
    {
        var fileInfo = new FileInfo(file);
        (var importAlreadySuccess, var newFileName) = await FindDocumentLog(db, fileInfo, isKk, cancellationToken).ConfigureAwait(false);
        if (importAlreadySuccess)
        {
            logger.LogDebug(context?.BackgroundJob.Id, "Skip import file '{File}' because it is already handled", file);
            return;
        }

        try
        {
            // KK files go to <Target>\[KK] with archive <Target>\[KK]\[ArchivKK]; KH files go to
            // <Target> with archive <Target>\[Archiv].
            var directory = isKk ? Path.Combine(TargetPath, "[KK]") : TargetPath;
            CreateDirectoryIfNotExists(directory);

            var archivDirectory = Path.Combine(directory, isKk ? "[ArchivKK]" : "[Archiv]");
            CreateDirectoryIfNotExists(archivDirectory);

            var newPath = Path.Combine(directory, newFileName);
            logger.LogDebug(context?.BackgroundJob.Id, "Copy file '{File}' to '{NewPath}'", file, newPath);
            // Overwrite is on, so a copy left over from an earlier failed attempt with the same
            // generated name is replaced.
            File.Copy(file, newPath, true);

            await ImportData2Db(newPath, logger, context).ConfigureAwait(false);

            // The "*" prefix finds a file whose name ends with the generated name, so a name the
            // importer has extended in front still matches. Only the top level of the directory is
            // searched, and an empty string is passed on when nothing matches.
            var filePathAfterImport = Directory.GetFiles(directory, "*" + newFileName).FirstOrDefault() ?? string.Empty;
            await ImportMessageToDatabase(db, filePathAfterImport, logger, context, cancellationToken)
                .ConfigureAwait(false);

            await this.ImportAnfmOrMbegMessage<ANFM>(db, filePathAfterImport, logger, context, cancellationToken).ConfigureAwait(false);
            await this.ImportAnfmOrMbegMessage<MBEG>(db, filePathAfterImport, logger, context, cancellationToken).ConfigureAwait(false);

            await ImportData2Db(filePathAfterImport, logger, context).ConfigureAwait(false);

            // Resolved again because the second importer run may have changed the file name; this
            // final name is what the log records and what is archived.
            filePathAfterImport = Directory.GetFiles(directory, "*" + newFileName).FirstOrDefault() ?? string.Empty;

            await FinishDocumentLog(db, fileInfo, Path.GetFileName(filePathAfterImport), isKk, logger, context,
                    cancellationToken)
                .ConfigureAwait(false);

            // A cancellation during this one-second wait throws, which the catch below logs; the
            // file then stays in the target folder and the log entry is already marked finished.
            await Task.Delay(1000, cancellationToken).ConfigureAwait(false);

            var archivPath = Path.Combine(archivDirectory, Path.GetFileName(filePathAfterImport));

            // Overwrite is on, so an archived file with the same name is replaced.
            File.Move(filePathAfterImport, archivPath, true);
        }
        catch (Exception ex)
        {
            logger.LogError(context?.BackgroundJob.Id, ex,
                "An error occurred during Import301Processor::ImportFile");
            if (UnitTestDetector.IsRunningFromNUnit) throw;
        }
    }

    private static void CreateDirectoryIfNotExists(string directory)
    {
        if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
    }

    /// <summary>
    /// RegisterJob takes the tenant before the queue name, the reverse of this method's own
    /// parameter order.
    /// </summary>
    public static string Register(TimeSpan pollingInterval, string queueName, string tenantName)
    {
        return RegisterJob(pollingInterval, tenantName, queueName, "");
    }

    /// <summary>
    /// Looks up the log by full file name (with extension) and content MD5, and on a hit returns
    /// whether its status is at least 1 together with its stored target name. On a miss it builds a
    /// name from connection, base name and MD5, with no extension, and adds a status-0 row. That
    /// row is written by the next SaveChangesAsync on the context. Example: connection "T1", file
    /// "case.txt", MD5 "ab12" gives "T1_case_ab12".
    /// </summary>
    private async Task<(bool succes, string newFileName)> FindDocumentLog(
        IXROVOAppDbContext db,
        FileSystemInfo fileInfo,
        bool isKk,
        CancellationToken cancellationToken
    )
    {
        var filename = Path.GetFileNameWithoutExtension(fileInfo.Name);
        var md5 = ImportServiceHelper.GetMd5OfFileContent(fileInfo.FullName);
        var entry = _importLogs is null
            ? null
            : await EntityFrameworkQueryableExtensions.FirstOrDefaultAsync(_importLogs, d => d.Filename == fileInfo.Name && d.Checksum == md5, cancellationToken).ConfigureAwait(false);
        if (entry is not null)
            return (entry.Status >= 1,
                entry.FilenameAfter);

        var newFileName = $"{ConnectionName}_{filename}_{md5}";
        var importLogTitle = isKk ? "§301-KK" : "§301-KH";
        
        // The row is added to the same context that `_importLogs` comes from. The saves in
        // ImportMessageToDatabase and ImportAnfmOrMbegMessage therefore write it before
        // FinishDocumentLog queries for it.
        db.TEvraraImportServiceLog.Add(new tEvraraImportServiceLog
        {
            Filename = fileInfo.Name,
            ImportDate = DateTime.Now,
            FilenameAfter = newFileName,
            Lastmodified = fileInfo.LastWriteTime,
            Category = importLogTitle,
            Status = 0,
            Checksum = md5
        });

        return (false, newFileName);
    }

    /// <summary>
    /// Recomputes the MD5 from the source file, not the copy, so the lookup matches the row
    /// FindDocumentLog created, then marks it finished with status 2 and the final target name.
    /// When no row is found it adds a status -1 row with an empty Filename. Such a row never
    /// matches the name check in ImportAndLog, so the file stays eligible for import.
    /// </summary>
    private static async Task FinishDocumentLog(IXROVOAppDbContext db, FileSystemInfo fileInfo,
        string fileNameAfterImported, bool isKk, ILogger logger, PerformContext? context, CancellationToken cancellationToken)
    {
        var md5 = ImportServiceHelper.GetMd5OfFileContent(fileInfo.FullName);
        Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(db.TEvraraImportServiceLog, "TEvraraImportServiceLog");
        var entry = await EntityFrameworkQueryableExtensions.FirstOrDefaultAsync(db.TEvraraImportServiceLog, d => d.Filename == fileInfo.Name && 
                                                                                                                d.Checksum == md5, cancellationToken).ConfigureAwait(false);
        if (entry is null)
        {
            logger.LogWarning(context?.BackgroundJob.Id, "Can not found log info for file '{FileName}'", fileInfo.Name);
            var importLogTitle = isKk
                ? "§301-KK"
                : "§301-KH";
            
            db.TEvraraImportServiceLog.Add(new tEvraraImportServiceLog
            {
                Filename = "",
                ImportDate = DateTime.Now,
                FilenameAfter = fileNameAfterImported,
                Lastmodified = fileInfo.LastWriteTime,
                Category = importLogTitle,
                Status = -1,
                Checksum = md5
            });

            return;
        }

        entry.FilenameAfter = fileNameAfterImported;
        entry.ImportDate = DateTime.Now;
        entry.Status = 2;
    }

    /// <summary>
    /// A missing executable is logged and the method returns normally, so ImportFile goes on with
    /// the message parsing steps without the importer having run.
    /// </summary>
    private async Task ImportData2Db(string filepath, ILogger logger, PerformContext? context)
    {
        if (!File.Exists(ImportExePath))
        {
            logger.LogError(context?.BackgroundJob.Id, "Fehler: Pfad zur {ImportExe} nicht gefunden!\nImport kann nicht durchgeführt werden", ImportExe);
            return;
        }

        var argString = BuildArgString4Exe(Path.GetFullPath(filepath), logger, context);
        await ImportServiceHelper.StartImportExe(ImportExePath, argString, logger, context).ConfigureAwait(false);
    }

    /// <summary>
    /// Joins the switches and values into one command line, decrypting the stored password only
    /// when it is non-empty. For the log it builds a copy with the password masked. With an empty
    /// password, stars are inserted after the switch; otherwise every occurrence of the password
    /// text in the line is replaced. On any error it returns an empty string, and the importer is
    /// then started without arguments.
    /// </summary>
    private string BuildArgString4Exe(string fullPath, ILogger logger, PerformContext? context)
    {
        try
        {
            var strDeep = JobDeepLogging ? "/log" : string.Empty;

            var v = DbPwd.Trim().Length > 0 ? SimpleAes.Decrypt(DbPwd.Trim()) : "";
            var parameterString = @"/AUTO " +
                            @" " + strDeep +
                            @" /MDKMDBServer: " + DbServer.Trim() +
                            @" /MDKMDBName: " + DbDatabase.Trim() +
                            @" /EVRARAMuser: " + DbUserName.Trim() +
                            @" /IXROVOFilePath: " + fullPath.Trim() +
                            @" /EVRARAMpwd: " + v +
                            @" /EVRARAMandant: " + ConnectionName;
            var imlParameterString = string.IsNullOrEmpty(v) ? parameterString.Replace(@"/EVRARAMpwd:", @"/EVRARAMpwd: ************") : parameterString.Replace(v, "************");
            // With deep logging off, nothing is traced and the unmasked line is returned the same
            // way.
            if (!JobDeepLogging)
                return parameterString;
            logger.LogTrace(context?.BackgroundJob.Id, "Start Import §301: {ImportExePath}", ImportExePath);
            logger.LogTrace(context?.BackgroundJob.Id, "Parameter: {Parameters}", imlParameterString);

            return parameterString;
        }
        catch (Exception ex)
        {
            logger.LogError(context?.BackgroundJob.Id, ex, "An error occurred in Import301Processor::BuildArgString4Exe()");
            return string.Empty;
        }
    }

    /// <summary>
    /// Throws for an unknown tenant; for a known tenant the §301 section itself may still be null.
    /// GetFiles copes with that through null-conditional defaults, while LoadConfiguration turns it
    /// into a failed load.
    /// </summary>
    private Import301Config? GetConfig(string tenantName)
    {
        var tenant = WorkerConfiguration.GetGlobalTenantConfig(tenantName, Logger);
        return tenant is null
            ? throw new Exception("Can not found configuration for Tenant '" + tenantName + "'.")
            : tenant.ImportService301;
    }

    /// <summary>
    /// Re-reads the config file on every run and needs a connection whose Name equals the tenant
    /// name; without one it returns false without logging. The tenant's connection string is set on
    /// DbContext before `_importLogs` is taken from it, so the log query runs against the tenant's
    /// database. Any exception is logged and turns into false.
    /// </summary>
    protected bool LoadConfiguration(string tenantName, ILogger logger, PerformContext? context)
    {
        try
        {
            ConfigManager.ReadConfigFile();
            var currentConnectionData = ConfigManager.GetConnectionsLst()
                .FirstOrDefault(c => c.Name == tenantName);
            if (currentConnectionData is null) return false;

            try
            {
                var config = GetConfig(tenantName) ?? throw new ArgumentNullException();
                TargetPath = config.Target;
                SourceKhPath = config.SourceKH;
                SourceKkPath = config.SourceKK;

                // Without a configured folder the importer is expected at
                // <IXROVOAppPath>\Import301\IMPORT301.EXE.
                ImportExePath = string.IsNullOrEmpty(config.PathExe)
                    ? Path.Combine(WorkerConfiguration.IXROVOAppPath, "Import301")
                    : config.PathExe;
                ImportExePath = Path.Combine(ImportExePath, ImportExe);
                ConnectionName = currentConnectionData.Name;

                if (string.IsNullOrEmpty(TargetPath))
                {
                    logger.LogError(context?.BackgroundJob.Id, "Target Folder is not defined!");
                    return false;
                }

                // CheckLocalPath yields null when the helper throws, and null is not true, so an
                // unreadable path counts as non-local. Both source paths must be local to skip the
                // network settings.
                var isLocalPath = CheckLocalPath(SourceKhPath) == true &&
                                  CheckLocalPath(SourceKkPath) == true;
                
                logger.LogDebug(context?.BackgroundJob.Id, "IsLocalPath: {IsLocalPath}", isLocalPath);
                if (!isLocalPath)
                {
                    UseNetworkDrive = !string.IsNullOrEmpty(config.NetworkUser.Username) &&
                                      !string.IsNullOrEmpty(config.NetworkUser.Password);
                    NetworkUserName = config.NetworkUser.Username;
                    // Decrypted whenever a path is non-local, even when UseNetworkDrive ends up
                    // false; a decryption exception is caught below and fails the load.
                    NetworkPassword = SimpleAes.Decrypt(config.NetworkUser.Password);
                }

                DbServer = currentConnectionData.Server;
                DbDatabase = currentConnectionData.Database;
                DbUserName = currentConnectionData.User;
                DbPwd = currentConnectionData.Password;
                DbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(currentConnectionData);
                _importLogs = DbContext.TEvraraImportServiceLog;

                return true;
            }
            catch (Exception e)
            {
                logger.LogError(context?.BackgroundJob.Id, e,
                    "An error occurred during Import301Processor::LoadConfiguration");
                return false;
            }
        }
        catch (Exception e)
        {
            logger.LogError(context?.BackgroundJob.Id, e, "{Type} LoadConfiguration: {Message}", GetType(), e.Message);
            return false;
        }
    }

    // ReSharper disable once PossibleNullReferenceException
    private static bool? CheckLocalPath(string path)
    {
        try
        {
            return FileHelper.IsLocalPath(path);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Makes two passes over the file. The first reads the UNB segments for the message time and
    /// reference, keeping the last one's values and falling back to now when it has no time. The
    /// second maps and stores every message and saves after each stored one. It returns how many
    /// were stored, or -1 when parsing itself fails. Without any UNB the time becomes
    /// DateTime.MinValue and the reference "&lt;UNKNOWN&gt;".
    /// </summary>
    public async Task<int> ImportMessageToDatabase(IXROVOAppDbContext db, string file, ILogger logger,
        PerformContext? context, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(MessageHelper301, nameof(MessageHelper301));
        DateTime? messageTime = null;

        var md5 = ImportServiceHelper.GetMd5OfFileContent(new FileInfo(file).FullName);
        string? fileName = null;
        await foreach (var unb in MessageHelper301.ParseMessageAsync<UNB>(file, Logger).WithCancellation(cancellationToken).ConfigureAwait(false))
        {
            messageTime = unb.GetMessageTime() ?? DateTime.Now;
            fileName = unb.ApplicationReference_7;
        }

        var counter = 0;
        try
        {
            await foreach (var message in MessageHelper301.ParseMessageAsync(file, logger).WithCancellation(cancellationToken).ConfigureAwait(false))
            {
                // Each message has its own try, so a failed mapping, or a message that cannot be
                // cast to the mappable interface, is logged and the loop moves on.
                try
                {
                    if (message is null)
                    {
                        continue;
                    }

                    var type = message.GetType();
                    if (type.BaseType?.IsGenericType == true)
                    {
                        var mappableType = message.GetType()
                            .BaseClassesAndInterfaces()
                            .Any(t => t.IsGenericType &&
                                      t.GetGenericTypeDefinition() ==
                                      typeof(IImport301DtoMapperMappableMessage<>));

                        if (mappableType)
                        {
                            var messageType = message.GetType()
                                .BaseClassesAndInterfaces()
                                .FirstOrDefault(t =>
                                    t.IsGenericType && t.GetGenericTypeDefinition() ==
                                    typeof(IImport301DtoMapperMappableMessage<>));

                            if (messageType is null)
                            {
                                throw new InvalidOperationException(
                                    "The provided DTO does not inherit from IImport301DtoMapperMappableMessage");
                            }
                        }
                    }

                    // store messages to DB
                    if (await Import301DtoMapper.MapAndStoreToDatabaseAsync((IImport301DtoMapperMappableMessage<IXROVOAppDbContext>)message, db, messageTime.GetValueOrDefault(), fileName ?? "<UNKNOWN>", md5, logger)
                            .ConfigureAwait(false))
                    {
                        // Saving per message keeps earlier messages stored even if a later one
                        // fails; this save also writes the pending status-0 log row.
                        await db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                        counter++;
                        continue;
                    }

                    // The mapper reported failure without throwing; the message is logged and not
                    // counted.
                    logger.LogError(context?.BackgroundJob.Id, "An error occurred during Import301Processor::ImportMessageToDatabase()");
                }
                catch (Exception ex)
                {
                    logger.LogError(context?.BackgroundJob.Id, ex, "An error occurred during Import301Processor::ImportMessageToDatabase()");
                }
            }

            return counter;
        }
        catch (Exception ex)
        {
            logger.LogError(context?.BackgroundJob.Id, ex, "An error occured during Import301Processor::ImportMessageToDatabase()");
            return -1;
        }
    }

    /// <summary>
    /// Called once for ANFM and once for MBEG messages. Each one is converted, and messages that
    /// convert to null are skipped. A message is added only when no stored row has the same
    /// creation time, case number, justification and message type. Duplicates are logged but still
    /// counted. All additions are saved in one call at the end, and any exception returns -1.
    /// </summary>
    public async Task<int> ImportAnfmOrMbegMessage<TType>(IXROVOAppDbContext db, string file, ILogger logger,
        PerformContext? context, CancellationToken cancellationToken) where TType : IAnfmMbegMessage
    {
        ArgumentNullException.ThrowIfNull(MessageHelper301, nameof(MessageHelper301));
        // The creation time of every message in the file comes from the first UNB segment, with
        // now as the fallback.
        var messageTime = (await MessageHelper301.ParseMessage<UNB>(file, logger).ConfigureAwait(false)).FirstOrDefault()
                              .GetMessageTime()
                          ?? DateTime.Now;

        var counter = 0;
        try
        {
            await foreach (var message in MessageHelper301.ParseMessageAsync<TType>(file, logger).WithCancellation(cancellationToken).ConfigureAwait(false))
            {
                var found = await message.Convert2TEvraraAnfmMbeg(db, cancellationToken).ConfigureAwait(false);
                if (found is null) continue;

                ArgumentNullException.ThrowIfNull(db.tEvraraAnfmMbeg);
                // The duplicate check queries the database only, so it compares against rows saved
                // earlier, not rows added in this loop.
                var exist = await EntityFrameworkQueryableExtensions.FirstOrDefaultAsync(db.tEvraraAnfmMbeg, m =>
                        m.ErstellDat == messageTime && m.FallNr == found.FallNr &&
                        m.Begruedung == found.Begruedung && m.NachrTyp == found.NachrTyp, cancellationToken)
                    .ConfigureAwait(false);
                if (exist is not null)
                {
                    logger.LogWarning(context?.BackgroundJob.Id, "{OldMsgNachrTyp} Message from {File} is already imported in {OldMsgAttachedDat}",
                        exist.NachrTyp, file, exist.AttachedDat);
                }
                else
                {
                    found.ErstellDat = messageTime;
                    found.AttachedDat = DateTime.Now;

                    await db.tEvraraAnfmMbeg.AddAsync(found, cancellationToken).ConfigureAwait(false);
                }

                counter++;
            }

            await db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            return counter;
        }
        catch (Exception ex)
        {
            logger.LogError(context?.BackgroundJob.Id, ex, "An error occured during Import301Processor::ImportANFMMessage()");
            return -1;
        }
    }

    /// <summary>
    /// KhFile marks files from SourceKhPath and KkFile files from SourceKkPath; KkFile selects the
    /// [KK] folders and the "§301-KK" log category.
    /// </summary>
    public enum SourceFileType { KkFile, KhFile }
}
