/*
 * Builds an Elveria client for one tenant from worker-wide URLs, proxy, connection and retry
 * settings plus the tenant's ElveriaClientId and ElveriaClientSecret. The configured
 * ElveriaVersion is parsed first. If that parse fails, the method returns null. If it throws, the
 * newest version is used instead.
 */
using Microsoft.Extensions.Logging;

using Torrador.FileTransfer.Service.Configuration;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Lib;

using Torrador.IXROVO.Common.Extensions;

namespace Torrador.FileTransfer.Service.Common.Utils;
public static class ElveriaUtils
{
	/// <summary>
	/// Returns null when the configured ElveriaVersion does not parse, so callers must handle a
	/// missing client.
	/// </summary>
	public static ElveriaClient? CreateElveriaClient(WorkerConfiguration configuration, TenantConfig clientConfig, ILogger logger, Version version, string customServiceId = "default", global::Hangfire.Server.PerformContext? context = null)
	{
		ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));
		ArgumentNullException.ThrowIfNull(logger, nameof(logger));
		ArgumentNullException.ThrowIfNull(version, nameof(version));
		ArgumentNullException.ThrowIfNull(clientConfig, nameof(clientConfig));

		ElveriaClientMiddleware.ElveriaVersion elveriaVersion;
		try
		{
			// TryParseOwnValue ignores case; a value that does not match returns false and the
			// method gives null without creating a client.
			if (!configuration.ElveriaVersion.TryParseOwnValue(ignoreCase: true, out elveriaVersion))
			{
				logger.LogError("No valid ElveriaVersion found!");
				return default;
			}
		}
		catch (Exception ex)
		{
			// Enum.GetValues lists members by underlying value, so Last() is the one with the
			// highest value.
			logger.LogError(ex, "Error while parsing ElveriaVersion - using newest version ({NewestVersion})", Enum.GetValues<ElveriaClientMiddleware.ElveriaVersion>().Last());
			elveriaVersion = Enum.GetValues<ElveriaClientMiddleware.ElveriaVersion>().Last();
		}

		// The tenant supplies only the client ID and secret; all other settings come from the
		// worker configuration.
		return ElveriaClientHelper.CreateClient(configuration.ElveriaUrl, configuration.ElveriaAuthUrl, clientConfig.ElveriaClientId, clientConfig.ElveriaClientSecret, logger, version, configuration.ProxyUrl, configuration.ProxyUser, configuration.ProxyPassword, configuration.UseSystemProxy, customServiceId, configuration.MaxConnectionsPerServer, configuration.RequestTimeout, configuration.RetryCount, configuration.WaitForRetry, context, elveriaVersion);
	}
}
