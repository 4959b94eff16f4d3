using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Torrador.Wcf.Proxy.Hub;

/// <summary>
/// Starts the proxy container process (Torrador.Wcf.Proxy.Container in ProxyPath), which
/// connects to the WcfProxyHub of this program and passes the messages it is sent on to SAP.
/// </summary>
public class WcfProxyManager
{
    public const string ProcessName = "Torrador.Wcf.Proxy.Container";

    private readonly WcfProxyManagerOptions _options;
    private readonly ILogger<WcfProxyManager> _logger;

    public WcfProxyManager(IOptions<WcfProxyManagerOptions> options, ILogger<WcfProxyManager> logger)
    {
        _options = options.Value;
        _logger = logger;
    }

    /// <summary>
    /// Id of the container process started last.
    /// </summary>
    public int CurrentProcessId { get; private set; }

    /// <summary>
    /// Starts a container process with the hub address as its argument.
    /// </summary>
    public void InitializeApplication(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var fileName = Path.Combine(_options.ProxyPath, ProcessName + (OperatingSystem.IsWindows() ? ".exe" : string.Empty));
        var hubUrl = _options.ProxyUrl.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)[0].TrimEnd('/') + "/hubs/WcfProxy";

        _logger.LogInformation("Starting WcfProxy {FileName} for {HubUrl}", fileName, hubUrl);
        using var process = Process.Start(new ProcessStartInfo(fileName, hubUrl)
        {
            UseShellExecute = false,
            WorkingDirectory = _options.ProxyPath
        }) ?? throw new InvalidOperationException($"WcfProxy {fileName} could not be started");

        CurrentProcessId = process.Id;
    }
}
