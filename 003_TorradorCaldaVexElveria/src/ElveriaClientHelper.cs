/*
 * Builds an ElveriaClient from connection settings and picks its outbound proxy: an explicit
 * proxyUrl wins, otherwise the system proxy unless useSystemProxy is false. The proxy local
 * function itself, not its result, is what goes to CreateOrGetInstance.
 */
using System.Net;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.CaldaVex.Elveria.Lib;
using Torrador.IXROVO.Common.Security.Encryption;

namespace Torrador.CaldaVex.Elveria;
public static class ElveriaClientHelper {
    /// <summary>
    /// Builds the proxy and hands settings to ElveriaClient.CreateOrGetInstance; requestTimeout
    /// defaults to ten minutes when null.
    /// </summary>
    public static ElveriaClient CreateClient( string elveriaUrl, string elveriaAuthUrl, string clientId, string clientSecret, ILogger logger, Version version, string proxyUrl = null, string proxyUser = null, string proxyPassword = null, bool useSystemProxy = true, string customServiceId = "default", int maxConnectionsPerServer = 200, TimeSpan? requestTimeout = null, int retry = 3, TimeSpan waitForRetry = default, PerformContext context = null, ElveriaClientMiddleware.ElveriaVersion? elveriaVersion = null ) {
        if ( requestTimeout == null ) requestTimeout = TimeSpan.FromMinutes( 10 );
        System.Net.IWebProxy proxy( ) {
            if ( !string.IsNullOrEmpty( proxyUrl ) ) {
                // Credentials come from proxyUser and the SimpleAes-decrypted proxyPassword only
                // when both are non-empty, otherwise default credentials are used; the
                // credentialed form also bypasses the proxy for local addresses.
                return string.IsNullOrEmpty( proxyUser ) || string.IsNullOrEmpty( proxyPassword ) ? new WebProxy( proxyUrl ) { Credentials = CredentialCache.DefaultCredentials } : new WebProxy( proxyUrl, true, null, new NetworkCredential( proxyUser, SimpleAes.Decrypt( proxyPassword ) ) );
            }

            if ( !useSystemProxy )
                return null;

            var defaultProxy = WebRequest.GetSystemWebProxy( );
            defaultProxy.Credentials = CredentialCache.DefaultCredentials;
            return defaultProxy;
        }

        // The flag is false only when proxyUrl is empty and useSystemProxy is off, the case where
        // proxy() returns null.
        return ElveriaClient.CreateOrGetInstance( elveriaUrl, elveriaAuthUrl, clientId, clientSecret, version, logger, proxy, !string.IsNullOrEmpty( proxyUrl ) || useSystemProxy, maxConnectionsPerServer, customServiceId, requestTimeout.Value, retry, waitForRetry, context, elveriaVersion );
    }
}
