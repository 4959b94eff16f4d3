/*
 * Holds one LE-portal run's folders, process list and download counter. Initialize creates the
 * folders and resets the list and counter, so it belongs before the run, and Cleanup after it.
 * During the run the download stage calls AddDownloadedDocument from its block, and responses are
 * written one JSON file each. SaveProcessesToXml keeps only process ids and hash codes, not the
 * processes themselves.
 */
using System.Xml.Serialization;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.Hangfire.Extensions;

namespace Torrador.FileTransfer.Service.Common.Dataflow;

/// <summary>
/// The files of one LE-portal run: the document folder the downloads go to, the portal responses
/// kept under the responses folder and the list of the run's processes, saved as
/// "Processes.xml" there.
/// </summary>
public class LePortalDataflowFileManager
{
    /// <summary>
    /// The name is fixed, so each save overwrites the previous run's list in the same responses
    /// folder.
    /// </summary>
    private const string ProcessesFileName = "Processes.xml";

    private readonly string _responsesPath;
    private readonly LePortalDataflowDbManager _dbManager;
    private readonly PerformContext? _context;
    private readonly ILogger _logger;
    /// <summary>
    /// Incremented only through Interlocked; reset to zero by Initialize.
    /// </summary>
    private int _downloadedDocuments;

    public LePortalDataflowFileManager(string documentFolder, string responsesPath, LePortalDataflowDbManager dbManager,
        PerformContext? context, ILogger logger)
    {
        DocumentFolder = documentFolder;
        _responsesPath = responsesPath;
        _dbManager = dbManager;
        _context = context;
        _logger = logger;
    }

    public string DocumentFolder { get; }

    public List<LeProcessInfoDtf> Processes { get; } = new();

    public int DownloadedDocuments => _downloadedDocuments;

    public void AddDownloadedDocument() => Interlocked.Increment(ref _downloadedDocuments);

    public Task Initialize(PerformContext? context)
    {
        // CreateDirectory does nothing for folders that already exist, so repeated runs reuse
        // them.
        Directory.CreateDirectory(DocumentFolder);
        Directory.CreateDirectory(_responsesPath);
        Processes.Clear();
        _downloadedDocuments = 0;
        _logger.LogDebug(context?.BackgroundJob.Id, "LePortalDataflowFileManager: documents to {DocumentFolder}, responses to {ResponsesPath}",
            DocumentFolder, _responsesPath);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Writes the response as JSON to "&lt;runId&gt;_&lt;name&gt;.json" in the responses folder.
    /// </summary>
    public bool AddResponseToSave(object response, long runId, string name)
    {
        try
        {
            // For example, runId 42 and name "Process" give "42_Process.json". The same pair
            // overwrites the earlier file. A write error is logged and reported as false, never
            // thrown.
            File.WriteAllText(Path.Combine(_responsesPath, $"{runId}_{name}.json"), JsonConvert.SerializeObject(response, Formatting.Indented));
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(_context?.BackgroundJob.Id, e, "{Manager}::{Method}({Name})", nameof(LePortalDataflowFileManager), nameof(AddResponseToSave), name);
            return false;
        }
    }

    public async Task SaveProcessesToXml(List<LeProcessInfoDtf> processes, PerformContext? context)
    {
        // Entries without a Process are left out. LastRun is local time.
        var xml = new LeProcessInfoDtfXmls
        {
            LastRun = DateTime.Now,
            LeProcessInfoDtf = processes.Where(p => p.Process != null)
                .Select(p => new LeProcessInfoDtfXml
                {
                    RunId = p.RunId,
                    ProcessId = new ProcessId { HashCode = p.Process.GetHashCode(), Id = p.Process.VorgangsId }
                }).ToArray()
        };

        try
        {
            // File.Create truncates an existing file. Serialization errors are logged and
            // swallowed, so callers cannot tell whether the save worked.
            await using var stream = File.Create(Path.Combine(_responsesPath, ProcessesFileName));
            new XmlSerializer(typeof(LeProcessInfoDtfXmls)).Serialize(stream, xml);
        }
        catch (Exception e)
        {
            _logger.LogError(context?.BackgroundJob.Id, e, "{Manager}::{Method}", nameof(LePortalDataflowFileManager), nameof(SaveProcessesToXml));
        }
    }

    /// <summary>
    /// Removes the files of the run's processes and empties the list; the responses and
    /// "Processes.xml" stay.
    /// </summary>
    public Task Cleanup(PerformContext? context)
    {
        // Only entries with a path to an existing file are deleted.
        foreach (var process in Processes.Where(p => !string.IsNullOrEmpty(p.FilePath) && File.Exists(p.FilePath)))
        {
            File.Delete(process.FilePath);
        }

        _logger.LogDebug(context?.BackgroundJob.Id, "LePortalDataflowFileManager: {Count} processes, {Downloaded} documents downloaded",
            Processes.Count, DownloadedDocuments);
        // The list is cleared after logging, so the logged count is this run's.
        Processes.Clear();
        return Task.CompletedTask;
    }
}
