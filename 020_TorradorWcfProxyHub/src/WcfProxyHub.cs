using System.Collections.Concurrent;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

namespace Torrador.Wcf.Proxy.Hub;

/// <summary>
/// SignalR hub (mapped at /hubs/WcfProxy) that the proxy container process connects to. The
/// container names its process id in the query string ("processId"), so the queue managers can
/// find the client of the process they started.
/// </summary>
[Authorize(AuthenticationSchemes = WcfProxyHubConstants.CustomTokenScheme)]
public class WcfProxyHub : Microsoft.AspNetCore.SignalR.Hub
{
    /// <summary>
    /// Connection id → process id of every connected proxy container.
    /// </summary>
    public static ConcurrentDictionary<string, int> ConnectedClients { get; } = new();

    public override Task OnConnectedAsync()
    {
        _ = int.TryParse(Context.GetHttpContext()?.Request.Query["processId"], out var processId);
        ConnectedClients[Context.ConnectionId] = processId;
        return base.OnConnectedAsync();
    }

    public override Task OnDisconnectedAsync(Exception? exception)
    {
        ConnectedClients.TryRemove(Context.ConnectionId, out _);
        return base.OnDisconnectedAsync(exception);
    }
}
