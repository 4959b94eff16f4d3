/*
 * Attaches a bearer token from the ElveriaTokenService singleton to each outgoing request and
 * forwards it to the inner handler, asking for HTTP/2 with fallback to lower versions. If the
 * server answers 401, it asks the token service again with refresh set and resends the same
 * request once. Other non-200 responses from the first attempt are logged at trace level and
 * returned unchanged, while a non-200 result after the retry is logged as an error. When no token
 * can be obtained, it returns a locally built 401 without sending anything.
 */
using Microsoft.Extensions.Logging;

namespace Torrador.CaldaVex.Elveria.Lib
{
    using System.Net;
    using System.Net.Http.Headers;
    using System.Text;

    /// <summary>
    /// ElveriaClientHttpHandler
    /// </summary>
    public class ElveriaClientHttpHandler : DelegatingHandler
    {
        /// <summary>
        /// Credentials and the auth URL are kept only to be passed to the token service on every
        /// send, including the retry.
        /// </summary>
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly ILogger _logger;
        private readonly string _authUrl;


        /// <summary>
        /// Initializes a new instance of the <see cref="ElveriaClientHttpHandler"/> class.
        /// </summary>
        /// <param name="authUrl">The authentication URL.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="logger">The logger.</param>
        public ElveriaClientHttpHandler(string authUrl, string clientId, string clientSecret, ILogger logger)
        {
            this._authUrl = authUrl;
            this._clientId = clientId;
            this._clientSecret = clientSecret;
            this._logger = logger;
        }

        /// <summary>
        /// Sends the asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns><see cref="Task"/></returns>
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // A token is requested before every send, and every handler instance goes through the
            // same shared Instance.
            var token = await ElveriaTokenService
                .Instance
                .GetTokenAsync(
                this._authUrl,
                this._clientId,
                this._clientSecret,
                this._logger)
                .ConfigureAwait(false);

            // A null token ends the call with a locally built 401, so the inner handler is never
            // invoked and callers cannot tell it apart from a server 401.
            if (token == null)
            {
                this._logger.LogError("Failed to get token from ElveriaTokenService");
                return new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }

            request.Headers.Authorization =
                new AuthenticationHeaderValue(
                "Bearer",
                token.AccessToken);

            // With RequestVersionOrLower, HTTP/2 is preferred but the connection may fall back to
            // HTTP/1.1.
            request.Version = HttpVersion.Version20;
            request.VersionPolicy = HttpVersionPolicy.RequestVersionOrLower;

            var response =
                await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            // Any status other than 401 skips the retry; for example, a 404 is logged at trace
            // level and returned, while a 200 is returned without logging.
            if (response.StatusCode != HttpStatusCode.Unauthorized)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine("========================================================================================");
                    stringBuilder.AppendLine("ElveriaClientHttpHandler");
                    stringBuilder.AppendLine("========================================================================================");
                    stringBuilder.AppendLine("Failed to send request:");
                    stringBuilder.AppendLine("Request:");
                    stringBuilder.AppendLine(request.Method + " " + request.RequestUri);
                    stringBuilder.AppendLine("========================================================================================");
                    stringBuilder.AppendLine("Response:");
                    stringBuilder.AppendLine(response.ToString());
                    stringBuilder.AppendLine("========================================================================================");

                    this._logger.LogTrace(stringBuilder.ToString());
                }

                return response;
            }

            // unauthorized due to oAuth token expired, retry once
            token = await ElveriaTokenService
                .Instance
                .GetTokenAsync(
                    this._authUrl,
                    this._clientId,
                    this._clientSecret,
                    this._logger,
                    refresh: true)
                .ConfigureAwait(false);

            // If the refresh attempt yields no token, the same locally built 401 is returned and
            // the request is not resent.
            if (token == null)
            {
                this._logger.LogError("Failed to get token from ElveriaTokenService");
                return new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }

            // The header is replaced on the same request instance that was already sent once, then
            // that instance is sent again.
            request.Headers.Authorization =
                new AuthenticationHeaderValue(
                "Bearer",
                token.AccessToken);

            response =
                await base.SendAsync(request, cancellationToken)
                .ConfigureAwait(false);

            // Only 200 counts as success here, so a 201 or a second 401 is still logged as an
            // error below.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response;
            }

            this._logger.LogError(
                "Failed to send request - Request: {Request} ---- Response: {Response}",
                request.Method + " " + request.RequestUri,
                response);

            // The second response is returned whatever its status, so each call sends the request
            // at most twice.
            return response;
        }
    }
}
