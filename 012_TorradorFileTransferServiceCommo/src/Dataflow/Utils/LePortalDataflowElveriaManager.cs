/*
 * Wraps an Elveria client for use in a Hangfire job. The version lookup, process search and
 * document download each catch any exception, log it with the running job's id and return a
 * fallback value, so one failed call does not stop the job. Aggregate retrieval works differently:
 * it turns the process's type string into an enum and calls the endpoint for that type, and its
 * exceptions reach the caller. The client, logger and perform context are set in the constructor
 * and shared by every call.
 */
using System.Diagnostics.CodeAnalysis;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.Hangfire.Extensions;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

[SuppressMessage("Style", "IDE0130:Namespace does not match folder structure")]
public class LePortalDataflowElveriaManager
{
    private readonly ElveriaClient _elveriaClient;
    private readonly ILogger _logger;
    private readonly PerformContext _context;
    public int Retry { get; set; } = 3;
    public TimeSpan WaitForRetry { get; set; } = TimeSpan.FromSeconds(10);

    public LePortalDataflowElveriaManager(ElveriaClient elveriaClient, ILogger logger, PerformContext context)
    {
        _elveriaClient = elveriaClient;
        _logger = logger;
        _context = context;
    }

    /// <summary>
    /// Returns the client's version string. It returns "Error" when the client yields null and an
    /// empty string when the call throws, so callers can tell the two cases apart.
    /// </summary>
    public async Task<string> SystemVersion(CancellationToken cancellationTokenSource)
    {
        try
        {
            return await _elveriaClient.SystemVersion(cancellationTokenSource).ConfigureAwait(false) ?? "Error";
        }
        catch (Exception e)
        {
            // If the perform context is null, the error is logged with a null job id instead of
            // throwing.
            _logger.LogError(_context?.BackgroundJob.Id, e, $"{nameof(LePortalDataflowElveriaManager)}::{nameof(SystemVersion)}");
            return string.Empty;
        }
    }

    /// <summary>
    /// Returns the client's search result, or null after logging if the call throws.
    /// </summary>
    public async Task<ProcessSearchResponse?> DoProcessSearch(ProcessSearchQuery rqs, CancellationToken cancellationTokenSource)
    {
        try
        {
            return await _elveriaClient.ProcessSearch(rqs, cancellationTokenSource).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            _logger.LogError(_context?.BackgroundJob.Id, e, $"{nameof(LePortalDataflowElveriaManager)}::{nameof(DoProcessSearch)}");
            return null;
        }
    }

    /// <summary>
    /// Fetches the full aggregate for one process. The runtime type of the returned object depends
    /// on the process type, so callers have to check it before use.
    /// </summary>
    public async Task<object?> AggregateGet(ProcessResponse response, CancellationToken cancellationToken = default)
    {
        var vorgangsTyp = GetProcessType(response.VorgangsTyp);
        return await AggregateRequest(response, vorgangsTyp, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Matches the exact, case-sensitive type string. Any other string, including null, yields
    /// Nicht_angegeben.
    /// </summary>
    private static VorgangsTyp GetProcessType(string vorgangsTyp)
    {
        return vorgangsTyp switch
        {
            "LEP_ANFORDERUNG" => VorgangsTyp.LepAnforderung,
            "LEP_EMIT" => VorgangsTyp.LepEmit,
            "LEP_EPG" => VorgangsTyp.LepEpg,
            "LEP_INFORMATION" => VorgangsTyp.LepInformation,
            "LEP_UBL" => VorgangsTyp.LepUbl,
            "LEP_VBT" => VorgangsTyp.LepVbt,
            "LEP_VDP" => VorgangsTyp.LepVDP,
            "LEP_STRPRUEFUNG" => VorgangsTyp.LepStrPruefung,
            _ => VorgangsTyp.Nicht_angegeben
        };
    }

    /// <summary>
    /// Sends the process id and external process number to the endpoint for the given type. A null
    /// response or Nicht_angegeben returns null without calling the client.
    /// </summary>
    private async Task<object?> AggregateRequest(ProcessResponse? response, VorgangsTyp vorgangsTyp,
        CancellationToken cancellationToken = default)
    {
        if (response == null)
        {
            return null;
        }

        // LEP_STRPRUEFUNG has an aggregate call here, but the folder mapping in the document
        // description has no folder for it.
        return vorgangsTyp switch
        {
            VorgangsTyp.LepAnforderung => await _elveriaClient.ProcessAggregateAnforderungGet(response.VorgangsId,
                response.ExterneVorgangsNummer,
                cancellationToken).ConfigureAwait(false),

            VorgangsTyp.LepInformation => await _elveriaClient.ProcessAggregateInformationGet(response.VorgangsId,
                response.ExterneVorgangsNummer,
                cancellationToken).ConfigureAwait(false),

            VorgangsTyp.LepVDP =>
                await _elveriaClient.ProcessAggregateVdpGet(response.VorgangsId, response.ExterneVorgangsNummer,
                    cancellationToken).ConfigureAwait(false),

            VorgangsTyp.LepEmit => await _elveriaClient.ProcessAggregateEmitGet(response.VorgangsId,
                response.ExterneVorgangsNummer, cancellationToken).ConfigureAwait(false),

            VorgangsTyp.LepUbl =>
                await _elveriaClient.ProcessAggregateUblGet(response.VorgangsId, response.ExterneVorgangsNummer,
                    cancellationToken).ConfigureAwait(false),

            VorgangsTyp.LepVbt => await _elveriaClient.ProcessAggregateVbtGet(response.VorgangsId,
                response.ExterneVorgangsNummer,
                cancellationToken).ConfigureAwait(false),
            
            VorgangsTyp.LepEpg => await _elveriaClient.ProcessAggregateEpgGet(response.VorgangsId,
                response.ExterneVorgangsNummer,
                cancellationToken).ConfigureAwait(false),

            VorgangsTyp.LepStrPruefung => await _elveriaClient.ProcessAggregateStrpruefungGet(response.VorgangsId,
                response.ExterneVorgangsNummer,
                cancellationToken).ConfigureAwait(false),

            _ => null
        };
    }

    /// <summary>
    /// Downloads one document of a process. On any exception it logs the document id, process id
    /// and exception message, then returns null.
    /// </summary>
    public async Task<FileResponse> DownloadDocuments(string documentId, string processId, CancellationToken cancellationToken = default)
    {
        try
        {
            return await _elveriaClient.DocumentDownload(documentId, null, processId, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            _logger.LogError(_context?.BackgroundJob.Id, e,
                $"{nameof(LePortalDataflowElveriaManager)}::{nameof(DownloadDocuments)} - {documentId} - {processId} - {e.Message}");
            return null;
        }
    }
}
