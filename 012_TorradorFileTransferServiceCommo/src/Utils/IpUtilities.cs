/*
 * Finds a free local port by scanning a range against the active TCP connections, TCP listeners
 * and UDP listeners.
 */
using System.Net.NetworkInformation;

namespace Torrador.FileTransfer.Service.Common.Utils;

public static class IpUtilities
{
	private const ushort MIN_PORT = 1;
	private const ushort MAX_PORT = 65535;

	public static int? GetAvailablePort(ushort lowerPort = MIN_PORT, ushort upperPort = MAX_PORT)
	{
		var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
		var tcpConnectionPorts = ipGlobalProperties.GetActiveTcpConnections().Select(c => c.LocalEndPoint.Port);
		var tcpListeners = ipGlobalProperties.GetActiveTcpListeners().Select(l => l.Port);
		var udpListeners = ipGlobalProperties.GetActiveUdpListeners().Select(l => l.Port);

		// One snapshot of busy ports is taken; a returned port is not reserved and can be taken
		// afterwards.
		var busyPorts = Enumerable.Empty<int>()
			.Concat(tcpConnectionPorts)
			.Concat(tcpListeners)
			.Concat(udpListeners)
			.ToHashSet();

		// The loop counter is an int, so an upperPort of 65535 ends the loop without overflow. A
		// lowerPort above upperPort returns null.
		for (int port = lowerPort; port <= upperPort; port++)
		{
			if (!busyPorts.Contains(port))
			{
				return port;
			}
		}

		return default;
	}
}
