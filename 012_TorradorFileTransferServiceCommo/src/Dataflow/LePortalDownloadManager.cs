/*
 * Last dataflow stage. An ActionBlock limited to one process at a time takes each process and
 * walks its document list. For each document it skips files already recorded in the database,
 * downloads the rest through the Elveria manager, saves them via DownloadHelper into the file
 * manager's folder, and records them through the DB manager. A finished process is counted and
 * passed on unchanged through a BroadcastBlock; a cancelled one is not.
 */
using System.Threading.Tasks.Dataflow;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;

namespace Torrador.FileTransfer.Service.Common.Dataflow;

/// <summary>
/// Last stage. For each handled process it downloads the documents of the case that are not yet
/// stored (a data row whose file exists), saves them in the document folder and records them in
/// tEvraraLEDocumentDescription and tEvraraLEDocumentData.
/// </summary>
public class LePortalDownloadManager : DataflowManager<LeProcessInfoDtf, LeProcessInfoDtf>
{
    private readonly LePortalDataflowDbManager _dbManager;
    private readonly LePortalDataflowElveriaManager _elveriaManager;
    private readonly LePortalDataflowFileManager _fileManager;
    /// <summary>
    /// Checked before each document, and its token is passed to the download and the save.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly PerformContext? _context;
    private readonly ActionBlock<LeProcessInfoDtf> _pipelineIn;
    private readonly BroadcastBlock<LeProcessInfoDtf> _pipelineOut;

    public LePortalDownloadManager(WorkerConfiguration configuration, string tenant, LePortalDataflowDbManager dbManager,
        LePortalDataflowElveriaManager elveriaManager, LePortalDataflowFileManager fileManager,
        CancellationTokenSource cancellationTokenSource, ILogger logger, PerformContext? context) : base(configuration, tenant, logger)
    {
        _dbManager = dbManager;
        _elveriaManager = elveriaManager;
        _fileManager = fileManager;
        _cancellationTokenSource = cancellationTokenSource;
        _context = context;
        // One process at a time, so a document listed by two processes is stored once.
        _pipelineIn = new ActionBlock<LeProcessInfoDtf>(Download, new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = 1 });
        // The identity clone hands the same instance to every linked target.
        _pipelineOut = new BroadcastBlock<LeProcessInfoDtf>(p => p);
    }

    /// <summary>
    /// Only sets the flag; the blocks are already built in the constructor.
    /// </summary>
    public void Initialize()
    {
        Initialized = true;
    }

    protected override ITargetBlock<LeProcessInfoDtf> PipeLineIn => _pipelineIn;
    protected override ISourceBlock<LeProcessInfoDtf> PipeLineOut => _pipelineOut;

    private async Task Download(LeProcessInfoDtf input)
    {
        var t0 = DateTime.Now;
        var process = input.Process;
        // A null Process or DocumentList makes the loop empty, yet the process is still counted
        // and forwarded.
        foreach (var document in process?.DocumentList ?? [])
        {
            // Returning here skips the counter and the Post, so a cancelled process never reaches
            // later stages. Documents already stored stay stored.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                Logger.LogWarning(_context?.BackgroundJob.Id, "LePortalDownloadManager is cancelled by user request!");
                return;
            }

            try
            {
                // Only the flag is needed here; the stored file path is discarded.
                var (isStored, _) = await _dbManager.IsFileExistInDatabaseFor(document, _cancellationTokenSource).ConfigureAwait(false);
                if (isStored)
                {
                    continue;
                }

                // The process is non-null here because the loop runs only over its documents. The
                // download is disposed at the end of each iteration.
                using var file = await _elveriaManager.DownloadDocuments(document.Id, process!.VorgangsId, _cancellationTokenSource.Token)
                    .ConfigureAwait(false);
                if (file?.Stream == null)
                {
                    Logger.LogError(_context?.BackgroundJob.Id, "Document {DocumentId} of process {VorgangsId} could not be downloaded", document.Id, process.VorgangsId);
                    continue;
                }

                var (isSaved, filePath) = await DownloadHelper.SaveDocument(file.Stream, _fileManager.DocumentFolder, _cancellationTokenSource.Token,
                    Logger, _context!, process.VorgangsId, document.Id).ConfigureAwait(false);
                // The database is updated only for a saved file. A failure of either step leaves
                // the document uncounted without an error from this method.
                if (!isSaved || !await _dbManager.UpdateLeDocument(document, filePath, _cancellationTokenSource).ConfigureAwait(false))
                {
                    continue;
                }

                _fileManager.AddDownloadedDocument();
                Logger.LogInformation(_context?.BackgroundJob.Id, "Downloaded document {DocumentId} of process {VorgangsId}", document.Id, process.VorgangsId);
            }
            catch (Exception e)
            {
                Logger.LogError(_context?.BackgroundJob.Id, e, "{Manager}: document {DocumentId} of process {VorgangsId}", nameof(LePortalDownloadManager),
                    document.Id, process?.VorgangsId);
            }
        }

        // Counts one per process, not per document. For example, 3 processes with 5 documents each
        // add 3 to this run.
        IncreaseCounter(input.RunId, 1);
        // TimeSum accumulates wall-clock time across all processes of all runs.
        TimeSum += DateTime.Now - t0;
        _pipelineOut.Post(input);
    }
}
