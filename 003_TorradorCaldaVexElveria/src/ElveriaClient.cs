/*
 * Keeps one cached client per client id and service id in a static dictionary, and sends every
 * Elveria middleware call through one shared retry path. CreateOrGetInstance returns a cached
 * instance or builds a new one. The new instance's constructor runs Initialize, which creates a
 * dedicated HttpClient (an ElveriaClientHttpHandler over a SocketsHttpHandler) and an
 * ElveriaClientMiddleware bound to it. Each public operation hands a lambda to Try, which picks a
 * cancellation source and calls RequestWithPolly. That method retries on any exception, or on a
 * null result where null is not allowed, with a fixed wait, and stops early on a
 * TaskCanceledException or a 401. Try then turns the captured Polly result into a return value or
 * an ElveriaClientMiddlewareException.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Hangfire.Server;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Lib;
using Torrador.CaldaVex.Elveria.Lib.Exceptions;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Polly;
using v6 = Torrador.CaldaVex.Elveria.Lib.API.v6;
using v7 = Torrador.CaldaVex.Elveria.Lib.API.v7;
using v9 = Torrador.CaldaVex.Elveria.Lib.API.v9;

namespace Torrador.CaldaVex.Elveria
{
    /// <summary>
    /// Client for the Elveria middleware. There is one instance per clientId and service id pair,
    /// kept in the static Clients store; each instance wraps every call in Try and a retry policy.
    /// </summary>
    public class ElveriaClient
    {
        /// <summary>
        /// Created once per instance in Initialize and shared by all calls of that instance. The
        /// middleware receives this same object, so its handler chain, timeout and default headers
        /// apply to every request the instance sends.
        /// </summary>
        private HttpClient _httpClient;

        /// <summary>
        /// Supplied at construction. On a cache hit in CreateOrGetInstance the caller's logger is
        /// not used, and the logger of whoever built the instance stays in place.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Used only for the Hangfire job id in log calls, and every use goes through ?. so null is
        /// allowed. Instances are cached and shared, so this holds whatever the last SetContext
        /// call stored. CreateOrGetInstance calls SetContext only when it builds a new instance.
        /// </summary>
        private PerformContext _context;

        /// <summary>
        /// Assigned once in Initialize. SetElveriaVersion and GetElveriaVersion reach into it from
        /// the static side, and each public operation calls it from inside Try.
        /// </summary>
        private ElveriaClientMiddleware ClientMiddleware { get; set; }

        /// <summary>
        /// The whole-call budget Try uses when the caller passes no token, and also the source for
        /// HttpClient.Timeout in Initialize. The constructor replaces null with ten minutes.
        /// </summary>
        private TimeSpan RequestTimeout { get; set; }

        /// <summary>
        /// Number of retries after the first attempt, so the default 3 allows up to four calls. It
        /// is init-only, so only the object initializer in CreateOrGetInstance can change it, and
        /// that initializer runs after the constructor.
        /// </summary>
        private int Retry { get; init; } = 3;
        /// <summary>
        /// Fixed pause between attempts. Every retry waits the same amount, with no backoff.
        /// CreateOrGetInstance maps a default argument back to these ten seconds.
        /// </summary>
        private TimeSpan WaitForRetry { get; init; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Private, so instances come only from CreateOrGetInstance and end up in Clients. Retry
        /// and WaitForRetry still hold their defaults while this runs, because the caller's
        /// initializer sets them only afterwards.
        /// </summary>
        private ElveriaClient(
            string apiUrl,
            string authUrl,
            string clientId,
            string secret,
            Version clientVersion,
            ILogger logger,
            Func<IWebProxy> getProxy = null,
            bool useProxy = false,
            int maxConnectionsPerServer = 200,
            TimeSpan? requestTimeout = null,
            ElveriaClientMiddleware.ElveriaVersion? elveriaVersion = null)
        {
            // Assigned before Initialize runs, because Initialize logs through _logger. _context
            // is still unset at this point, since CreateOrGetInstance calls SetContext only after
            // construction.
            _logger = logger;

            // Set default timeout of 10 minutes
            RequestTimeout = requestTimeout ?? TimeSpan.FromMinutes(10);

            // Initialize / Resolve dependencies
            Initialize(
                apiUrl,
                authUrl,
                clientId,
                secret,
                RequestTimeout,
                clientVersion,
                elveriaVersion,
                getProxy,
                useProxy,
                maxConnectionsPerServer);
        }

        /// <summary>
        /// Pushes one version to every cached client, so later GetElveriaVersion calls see a single
        /// value. Clients created after this call are built with their own elveriaVersion argument
        /// and are not touched here.
        /// </summary>
        public static void SetElveriaVersion(
            ElveriaClientMiddleware.ElveriaVersion version,
            ILogger logger,
            PerformContext context = null)
        {
            // The try wraps the whole loop. An ElveriaClientMiddlewareException from one client
            // therefore ends it, and the clients not yet visited keep their version. Other
            // exception types are not caught here.
            try
            {
                // Enumerating a ConcurrentDictionary does not throw when another thread adds a
                // client meanwhile. A client added during the loop may or may not be visited.
                foreach (var client in Clients.Values)
                {
                    client.ClientMiddleware.SetElveriaVersion(version);
                }
            }
            catch (ElveriaClientMiddlewareException ex)
            {
                // Logged with the passed context rather than any client's _context, because this
                // static method belongs to no instance.
                logger.LogError(context?.BackgroundJob.Id,
                    ex, "Error setting Elveria version");
            }
        }

        /// <summary>
        /// Reads the version from whichever cached client the dictionary returns first, so the
        /// result only makes sense when all clients share one version, for example after
        /// SetElveriaVersion. With no clients it returns the placeholder text.
        /// </summary>
        public static string GetElveriaVersion()
        {
            return Clients.Values.FirstOrDefault()?.ClientMiddleware.GetElveriaVersion()
                ?? "<unknown elveria version>";
        }

        /// <summary>
        /// Returns the cached client for clientId plus customServiceId, or builds, stores and
        /// returns a new one. When construction fails it returns null instead of throwing, so
        /// callers must check for null. On a cache hit every other argument is ignored, including
        /// URLs, secret, proxy, timeout, retry settings and context, and the cached instance keeps
        /// the settings it was built with.
        /// </summary>
        public static ElveriaClient CreateOrGetInstance(
            string apiUrl,
            string authUrl,
            string clientId,
            string secret,
            Version clientVersion,
            ILogger logger,
            Func<IWebProxy> getProxy = null,
            bool useProxy = false,
            int maxConnectionsPerServer = 200,
            string customServiceId = "default",
            TimeSpan? requestTimeout = null,
            int retry = 3,
            TimeSpan waitForRetry = default,
            PerformContext context = null,
            ElveriaClientMiddleware.ElveriaVersion? elveriaVersion = null)
        {
            // Covers construction as well as the lookup, so a failure in the constructor or in
            // Initialize is logged and turned into a null return.
            try
            {
                // Example: clientId "abc" with the default service id gives the key "abc_default".
                // The same clientId under "archive" gives "abc_archive", a separate client with
                // its own HttpClient.
                var clientKey = $"{clientId}_{customServiceId}";

                // Return the instance from the dictionary if it already exists
                if (Clients.TryGetValue(clientKey, out var elveriaClient))
                {
                    // The cached instance is returned as it is. SetContext is not called on this
                    // path, so the instance keeps the _context of an earlier caller.
                    return elveriaClient;
                }

                // Logged with the caller's context because the new instance has none yet. The
                // initializer below sets Retry and WaitForRetry after the constructor. A
                // waitForRetry equal to default, which includes TimeSpan.Zero, becomes ten
                // seconds, so a zero wait cannot be requested. retry is taken as given, so 0 means
                // a single attempt.
                logger.LogTrace(context?.BackgroundJob.Id, "Adding ElveriaClient for {ClientId} Called Thread: {ThreadId}",
                    clientId, Environment.CurrentManagedThreadId);

                // Create new instance
                var client = new ElveriaClient(
                    apiUrl,
                    authUrl,
                    clientId,
                    secret,
                    clientVersion,
                    logger,
                    getProxy,
                    useProxy,
                    maxConnectionsPerServer,
                    requestTimeout,
                    elveriaVersion)
                {
                    Retry = retry,
                    WaitForRetry = waitForRetry == default ? TimeSpan.FromSeconds(10) : waitForRetry
                };
                // Runs only after the constructor, so log lines written inside Initialize carry no
                // job id.
                client.SetContext(context);
                // TryAdd leaves an existing entry for the key in place rather than replacing it.
                Clients.TryAdd(clientKey, client);
                return client;
            }
            catch (Exception ex)
            {
                // Every exception type is caught here and only logged, including those from the
                // handler constructors. The null return is the caller's only signal that creation
                // failed.
                logger.LogError(context?.BackgroundJob.Id,
                    ex, "Error creating ElveriaClient");
                return null;
            }
        }

        /// <summary>
        /// Called only from the constructor, so _httpClient is null on entry and each instance gets
        /// its own HttpClient and middleware. elveriaVersion may be null and is passed on
        /// unchanged.
        /// </summary>
        private void Initialize(
            string apiUrl,
            string authUrl,
            string clientId,
            string secret,
            TimeSpan? requestTimeout,
            IFormattable clientVersion,
            ElveriaClientMiddleware.ElveriaVersion? elveriaVersion = null,
            Func<IWebProxy> getProxy = null,
            bool useProxy = false,
            int maxConnectionsPerServer = 200)
        {
            // necessary to send files without length!
            ServicePointManager.Expect100Continue = true;
            if (_httpClient == null)
            {
                _logger.LogDebug(_context?.BackgroundJob.Id,
                    "Creating HttpClient from Thread: {ThreadId}",
                    Environment.CurrentManagedThreadId);
                // A request passes through ElveriaClientHttpHandler first, which receives the auth
                // URL, client id and secret. It then reaches the SocketsHttpHandler that opens the
                // sockets. getProxy is invoked once here, so the proxy stays fixed for the life of
                // this HttpClient. A zero idle timeout and a zero lifetime keep connections from
                // being stored in the pool for reuse between requests.
                _httpClient = new HttpClient(
                    new ElveriaClientHttpHandler(authUrl, clientId, secret, _logger)
                    {
                        InnerHandler = new SocketsHttpHandler()
                        {
                            Proxy = getProxy?.Invoke(),
                            UseProxy = useProxy,
                            MaxConnectionsPerServer = maxConnectionsPerServer,
                            KeepAlivePingPolicy = HttpKeepAlivePingPolicy.WithActiveRequests,
                            PooledConnectionIdleTimeout = TimeSpan.Zero,
                            PooledConnectionLifetime = TimeSpan.Zero
                        }
                    });

                // Default headers go out with every request of this HttpClient, including uploads
                // and downloads, so every call declares JSON as the accepted type.
                _httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                // clientVersion is concatenated through its ToString. A Version of 1.2.3 therefore
                // yields "(v:1.2.3; RELEASE; " followed by the OS version text and a closing
                // parenthesis.
                _httpClient.DefaultRequestHeaders.Add(
                    "User-Agent",
                    "PELDERIO.FileTransfer.Service (v:" +
                    clientVersion +
                    "; RELEASE; " +
                    Environment.OSVersion?.ToString() + ")");

                // Zero falls back to ten minutes, just as null does. The constructor has already
                // turned null into ten minutes, so only an explicit TimeSpan.Zero reaches the
                // fallback. This limit applies to each HTTP request on its own, so one retried
                // call can spend it several times.
                _httpClient.Timeout = requestTimeout is not null && requestTimeout.Value.TotalSeconds != 0
                    ? requestTimeout.Value
                    : TimeSpan.FromMinutes(10);
            }

            // Built after the HttpClient so the middleware sends through the handler chain above.
            // _context is passed as it stands now, which is null on the constructor path.
            ClientMiddleware = new ElveriaClientMiddleware(
                _httpClient,
                apiUrl,
                _logger,
                _context,
                elveriaVersion);
        }

        /// <summary>
        /// Builds a fresh retry policy for each call and runs func under ExecuteAndCaptureAsync, so
        /// failures come back inside the PolicyResult instead of being thrown. The
        /// CancellationTokenSource travels in the Polly Context so the retry callback can cancel
        /// the remaining attempts. Try reads the same Context afterwards to find an exception
        /// stored on the 401 path.
        /// </summary>
        private async Task<PolicyResult<TResponse>> RequestWithPolly<TResponse>(
            Func<Context, CancellationToken, Task<TResponse>> func,
            string methodName,
            bool nullableResult = false,
            CancellationTokenSource cancellationToken = null)
        {
            // A new Context per call keeps the stored source, and any stored exceptions, from
            // leaking between calls that share this client.
            var context = new Context("RetryContext");
            // Stored even when null. The retry callback reads it with as and ?., so a null source
            // simply means no early cancellation.
            context.Add("CancellationTokenSource", cancellationToken);

            // Exception is among the handled types, so every exception thrown by func leads to a
            // retry, including one thrown synchronously before a task is returned. A null result
            // also counts as a failure unless nullableResult is true. With Retry 3 and the default
            // ten seconds, a call that keeps failing runs four times with about thirty seconds of
            // waiting in total.
            var waitForRetryPolicyAsync = Policy
                .Handle<v7.ApiException>()
                .Or<v9.ApiException>()
                .Or<v6.ApiException>()
                .Or<ElveriaApiException>()
                .Or<Exception>()
                .OrResult<TResponse>(r => nullableResult == false && r is null)
                .WaitAndRetryAsync(
                    retryCount: Retry,
                    sleepDurationProvider: retryAttempt =>
                    {
                        // Polly asks for the wait before it calls the retry callback, so this
                        // debug line comes before the error line written below for the same
                        // attempt. retryAttempt starts at 1. The template names MethodName twice,
                        // and arguments are matched by position, so methodName is passed twice.
                        _logger.LogDebug(_context?.BackgroundJob.Id,
                            "ElveriaClient({ElveriaVersion}) {MethodName}() failed. " +
                            "Retry {RetryCount} to execute {MethodName}()",
                            GetElveriaVersion(),
                            methodName,
                            retryAttempt,
                            methodName);
                        // The same wait is returned whatever the attempt number.
                        return WaitForRetry;
                    },
                    (delegateResult, retryTimeStamp, ctx) =>
                    {
                        // A retry caused by an exception always carries that exception. No
                        // exception therefore means the null-result rule triggered this retry, so
                        // the attempt is logged and retrying goes on.
                        if (delegateResult is null or { Exception: null })
                        {
                            _logger.LogError(_context?.BackgroundJob.Id,
                                "ElveriaClient({ElveriaVersion}) {MethodName}() failed. " +
                                "Retry {RetryCount} to execute {MethodName}()",
                                GetElveriaVersion(),
                                methodName,
                                retryTimeStamp,
                                methodName);
                            return;
                        }

                        // This is the source Try created. Its token is the one passed to
                        // ExecuteAndCaptureAsync, so cancelling it also stops Polly before the
                        // next attempt.
                        var cts = ctx["CancellationTokenSource"] as CancellationTokenSource;

                        // HttpClient reports its own Timeout, and cancellation of the token it was
                        // given, as TaskCanceledException. Cancelling the source here ends the
                        // retries instead of waiting and trying again. Polly observes the
                        // cancelled token during the wait or before the next attempt, and the
                        // captured result becomes a failure carrying an
                        // OperationCanceledException.
                        if (delegateResult.Exception is TaskCanceledException)
                        {
                            cts?.Cancel();
                            // Returns without logging, so a timeout leaves no error line from this
                            // callback.
                            return;
                        }

                        // Only ElveriaApiException gets the status check. The versioned
                        // ApiException types fall through to the generic log line and are retried
                        // whatever their status.
                        if (delegateResult.Exception is ElveriaApiException ex)
                        {
                            // A 401 stops the remaining attempts. Any other status code, for
                            // example 500, goes on to the log line below and is retried.
                            if (ex.StatusCode == 401)
                            {
                                _logger.LogCritical(_context?.BackgroundJob.Id, ex.InnerException,
                                    "ElveriaClient({ElveriaVersion}) {MethodName}() failed. " +
                                    "Unauthorized. Execution will be canceled!",
                                    GetElveriaVersion(),
                                    methodName,
                                    retryTimeStamp);

                                // Cancelling ends Polly's wait so no further attempt runs. The two
                                // Context entries written next are what Try reports for this call.
                                cts?.Cancel();
                                ctx["Exception"] = ex;
                                // Stored even when null. Try uses this entry only when "Exception"
                                // is absent from the Context.
                                ctx["InnerException"] = ex.InnerException;
                                return;
                            }
                        }

                        // Reached for any other exception, including the versioned ApiException
                        // types and an ElveriaApiException with a status other than 401. The next
                        // attempt follows after WaitForRetry.
                        _logger.LogError(_context?.BackgroundJob.Id,
                            delegateResult.Exception,
                            "ElveriaClient({ElveriaVersion}) {MethodName}() failed. " +
                            "{RetryCount} Retry will be executed!",
                            GetElveriaVersion(),
                            methodName,
                            retryTimeStamp);
                    });

            // ExecuteAndCaptureAsync does not rethrow. The caller receives Outcome,
            // FinalException, Result and the Context. With a null source, CancellationToken.None
            // is used, and only HttpClient.Timeout bounds each attempt.
            return await waitForRetryPolicyAsync.
                ExecuteAndCaptureAsync(func, context, cancellationToken?.Token ?? CancellationToken.None);
        }

        /// <summary>
        /// Replaces the job context of this shared instance. Every later call on it, from any job,
        /// logs with this job id until the next SetContext.
        /// </summary>
        public void SetContext(PerformContext context)
        {
            _context = context;
        }

        /// <summary>
        ///     Runs a health check on the system.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        public Task<SystemHealthResponse> SystemCheckHealth(
            CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.SystemCheckHealth(c), cancellationToken);

        /// <summary>
        ///     Use this function to check if valid tokens are used.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        public Task<string> SystemPing(CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.SystemPingAsync(c), cancellationToken);

        /// <summary>
        ///     Returns the version of the elveria os middleware.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        public Task<string> SystemVersion(CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.SystemVersionAsync(c), cancellationToken);

        /// <summary>
        ///     Resets the cached properties.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        public Task<string> SystemResetProperties(CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.SystemResetPropertiesAsync(c), cancellationToken);

        /// <summary>
        ///     Clears the cache
        /// </summary>
        /// <param name="cacheName"></param>
        /// <param name="tenant"></param>
        /// <param name="cancellationToken"></param>
        public Task<bool> CacheClear(string cacheName, string tenant, CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.CacheClearAsync(cacheName, tenant, c), cancellationToken);

        /// <summary>
        ///     get cache names
        /// </summary>
        /// <param name="tenant"></param>
        /// <param name="cancellationToken"></param>
        public Task<ICollection<string>> GetCacheNames(string tenant, CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.GetCacheNamesAsync(tenant, c), cancellationToken);

        /// <summary>
        ///     Gets the config value
        /// </summary>
        /// <param name="mandant"></param>
        /// <param name="module"></param>
        /// <param name="paramName"></param>
        /// <param name="tenant"></param>
        /// <param name="cancellationToken"></param>
        public Task<ConfigContainer> ConfigGet(
            string mandant, string module, string paramName, string tenant, CancellationToken cancellationToken = default) =>
            Try(c => ClientMiddleware.ConfigGetAsync(mandant, module, paramName, tenant, c), cancellationToken);

        /// <summary>
        ///     DownloadDocument.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<FileResponse> DocumentDownload(
            string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.DocumentDownloadAsync(documentId, externeVorgangsNummer, vorgangsId, ct), cancellationToken, true);

        /// <summary>
        ///     DeleteDocument.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<FileResponse> DocumentDelete(
            string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.DocumentDeleteAsync(documentId, externeVorgangsNummer, vorgangsId, ct), cancellationToken,
                true);

        /// <summary>
        ///     UploadDocument.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<LeFileDto> DocumentUpload(
            string description, string documentType, string documentTitle, string externeVorgangsNummer, string groupId,
            int? order, List<string> referenceIds, FileParameter uploadFile, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.DocumentUploadAsync(uploadFile, description, documentTitle, documentType,
                externeVorgangsNummer, groupId, order, referenceIds, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     LicenseUpload.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<LicenseUploadResponseDto> LicenseUpload(
            string adminMailAddress, FileParameter uploadFile, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.LicenseUploadAsync(adminMailAddress, new FileParameter(uploadFile.Data, uploadFile.FileName,
                uploadFile.ContentType), ct), cancellationToken);

        /// <summary>
        ///     OrganisationSearch.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        private Task<OrganisationSearchResponse> OrganisationSearch(string hauptIkNummer, string ikNummer, string kuerzel,
            int? limit, string name, int? offset, string status, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.SearchOrganisationAsync(hauptIkNummer, ikNummer, kuerzel, limit, name, offset,
                    status, ct), cancellationToken);

        /// <summary>
        ///     ProcessCheckin.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<ProcessResponse> ProcessCheckin(
            ProcessCheckInRequest processCheckInRequest, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessCheckinAsync(processCheckInRequest, ct), cancellationToken);

        /// <summary>
        ///     ProcessCheckout.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<ProcessResponse> ProcessCheckout(
            string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessCheckoutAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Uodate Antwort
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<AntwortResponse> ProcessAntwortUpdate(
            AntwortUpdateRequest antwortUpdateRequest, CancellationToken cancellationToken = default) =>
            Try(ct =>
                {
                    // If any of the three ErgebnisTermin flags is true, Ablehnungsgrund is sent as
                    // an empty string, whatever the caller set. Example: ErgebnisTerminZwei true
                    // with the others null clears it, while all three false or null leave it
                    // unchanged.
                    if (antwortUpdateRequest.ErgebnisTerminEins is true
                        || antwortUpdateRequest.ErgebnisTerminZwei is true
                        || antwortUpdateRequest.ErgebnisTerminDrei is true)
                    {
                        // The caller's request object is changed in place, and this step repeats
                        // on every retry with the same outcome. A null antwortUpdateRequest throws
                        // inside this lambda, and the policy treats that like any other failure
                        // and retries it.
                        antwortUpdateRequest.Ablehnungsgrund = string.Empty;
                    }
                    
                    return ClientMiddleware.AntwortUpdateAsync(antwortUpdateRequest, ct);
                
                }, cancellationToken);
        
        /// <summary>
        ///     Process Begehungsfall List Update - this is sort of PATCH-API, where the field value can be either updated, added or removed, based on the value submitted for the field
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<BegehungsfallResponse> ProcessBegehungsfallListUpdate(
            BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, CancellationToken token = default) =>
            Try(ct => ClientMiddleware.BegehungsfallListUpdateAsync(begehungsfallListeUpdateRequest, ct), token);

        /// <summary>
        ///     Begehungsfall Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<BegehungsfallSearchResponse> ProcessBegehungsfallSearch(string vorgangsId, int limit,
            int offset, CancellationToken token = default) =>
            Try(ct => ClientMiddleware.BegehungsfallSearchAsync(limit, offset, vorgangsId, ct), token);

        /// <summary>
        ///     Begehungsfall Update
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<BegehungsfallDto> ProcessBegehungsfallUpdate(BegehungsfallUpdateRequest begehungsfallUpdateRequest,
            CancellationToken token = default) => Try(ct =>
                {
                    // Antwort true clears Ablehnungsgrund, while false or null sends the caller's
                    // value unchanged. As with the Antwort update, the request object is modified
                    // in place and the check reruns on every attempt.
                    if (begehungsfallUpdateRequest.Antwort is true)
                    {
                        begehungsfallUpdateRequest.Ablehnungsgrund = string.Empty;
                    }
                    
                    return ClientMiddleware.BegehungsfallUpdateAsync(begehungsfallUpdateRequest, ct);
                },
                token);

        /// <summary>
        ///     Fragen Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<FragenSearchResponse> FragenSearch(string vorgangsId,
            int limit, int offset, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.FragenSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Create Antwort
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<AntwortResponse> ProcessAntwortCreate(
            CreateAntwortRequest antwortCreateRequest, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.AntwortCreateAsync(antwortCreateRequest, ct), cancellationToken);

        /// <summary>
        /// Get Antwort
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<AntwortResponse> ProcessAntwortGet(string vorgangsId, CancellationToken token = default) =>
            Try(ct => ClientMiddleware.AntwortGetAsync(vorgangsId, ct), token);
        
        /// <summary>
        /// Get an ProcessById.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<ProcessResponse> ProcessGet(
            string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessGetAsync(externeVorgangsNummer, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Create a Process.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<ProcessResponse> ProcessCreate(
            ProcessCreateRequest leistungserbringerProcessCreateRequest,
            CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessCreateAsync(leistungserbringerProcessCreateRequest, ct),
                cancellationToken);

        /// <summary>
        ///     Process Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        private Task<ProcessSearchResponse> ProcessSearch(string auftragsnummer, string id,
            string bearbeiterBenutzerName, DateTimeOffset? erstelltAmBis, DateTimeOffset? erstelltAmVon, string fallNr,
            DateTimeOffset? fristBis, DateTimeOffset? fristVon, DateTimeOffset? gesperrtAm, string herkunft,
            string ikNummer, int limit, string name, int offset, DateTimeOffset? updateDatBis,
            DateTimeOffset? updateDatVon, string status, string vorgangsStatus, string vorgangsTyp,
            CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessSearchAsync(auftragsnummer, bearbeiterBenutzerName, erstelltAmBis,
                erstelltAmVon,
                fallNr, fristBis, fristVon, gesperrtAm, herkunft, id, ikNummer, limit, name, offset, updateDatBis,
                updateDatVon,
                status, vorgangsStatus, vorgangsTyp,
                ct), cancellationToken);

        /// <summary>
        ///     Event Request Search.
        /// </summary>
        /// <param name="eventSearchRequest"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<EventDataSearchResponse> EventRequestSearch(
            EventSearchRequest eventSearchRequest,
            CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.EventRequestSearchAsync(eventSearchRequest, ct), cancellationToken);

        /// <summary>
        ///     Icd Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<IcdSearchResponse> ProcessIcdSearch(
            string vorgangsId, int? limit, int? offset, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.IcdSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Get Begehung
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<BegehungResponse> ProcessBegehungGet(string vorgangsId, CancellationToken token = default) =>
            Try(ct => ClientMiddleware.BegehungGetAsync(vorgangsId, ct), token);

        /// <summary>
        ///     Fragen Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<FragenSearchResponse> ProcessFragenSearch(string vorgangsId,
            int limit, int offset, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.FragenSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Ze Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<ZeSearchResponse> ProcessZeSearch(
            string vorgangsId, int? limit, int? offset, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ZeSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Gutachter Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<GutachterResponse> ProcessGutachterSearch(
            string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.GutachterSearchAsync(vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Ansprechpartner Get
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<AnsprechpartnerResponse> AnsprechpartnerGet(
            string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.AnsprechpartnerGetAsync(vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Get Vdp
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<VdpResponse> ProcessVdpGet(string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessVdpGetAsync(vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Get Emit
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<EmitResponse> ProcessEmitGet(string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessEmitGetAsync(vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     Get Emit
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<EmitProcessGetResponse> ProcessAggregateEmitGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateEmitGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Get VbtProcessGetResponse
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<VbtProcessGetResponse> ProcessAggregateVbtGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateVbtGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Get VdpProcessGetResponse
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<VdpProcessGetResponse> ProcessAggregateVdpGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateVdpGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Get StrpruefungProcessGetResponse
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateStrpruefungGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Create StrpruefungProcessGetResponse
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungCreate(
            StrpruefungProcessCreateRequest req, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateStrpruefungCreateAsync(req, ct),
                cancellationToken);

        /// <summary>
        ///     Update StrpruefungProcessGetResponse
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungUpdate(
            StrpruefungProcessUpdateRequest req, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateStrpruefungUpdateAsync(req, ct),
                cancellationToken);

        /// <summary>
        ///     Get AnforderungProcessGetResponse
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<AnforderungProcessGetResponse> ProcessAggregateAnforderungGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAnforderungGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Get ProcessAggregateEpgGet
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<EpgProcessGetResponse> ProcessAggregateEpgGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateEpgGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Get ProcessAggregateUblGet
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<UblProcessGetResponse> ProcessAggregateUblGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateUblGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        ///     Get ProcessAggregateInformationGet
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<InformationProcessGetResponse> ProcessAggregateInformationGet(
            string vorgangsId, string externeVorgangsNummer, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.ProcessAggregateInformationGetAsync(externeVorgangsNummer, vorgangsId, ct),
                cancellationToken);

        /// <summary>
        /// nullableResult is true here, as for DocumentDownload and DocumentDelete, so a null
        /// FileResponse is returned as null rather than retried or raised as an error.
        /// </summary>
        public Task<FileResponse> DocumentAcknowledge(string context, string docId, string referenceId,
            CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.DocumentAcknowledgeAsync(context, docId, referenceId, ct), cancellationToken, true);

        /// <summary>
        /// Forwards limit, offset and vorgangsId in that order. A null result is retried and then
        /// raised as an error, as with the other search calls.
        /// </summary>
        public Task<DocumentRequestSearchResponse> DocumentRequestSearch(
            int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.DocumentRequestSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);
        
        /// <summary>
        /// Uses the same limit, offset and vorgangsId forwarding and the same null handling as
        /// DocumentRequestSearch.
        /// </summary>
        public Task<OpsSearchResponse> OpsSearch(
            int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.OpsSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);
        
        /// <summary>
        /// Follows the same pattern as DocumentRequestSearch and OpsSearch, so a null
        /// VdpSearchResponse is retried and then raised.
        /// </summary>
        public Task<VdpSearchResponse> VdpSearch(
            int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default) =>
            Try(ct => ClientMiddleware.VdpSearchAsync(limit, offset, vorgangsId, ct), cancellationToken);

        /// <summary>
        ///     OrganisationSearch.
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<OrganisationSearchResponse> OrganisationSearch(OrganizationSearchQuery query,
            CancellationToken cancellationToken = default) =>
            OrganisationSearch(
                query.HauptIkNummer,
                query.IkNummer,
                query.Kuerzel,
                query.Limit,
                query.Name,
                query.Offset,
                query.Status?.Value(),
                cancellationToken);

        /// <summary>
        ///     Process Search
        /// </summary>
        /// <exception cref="ElveriaClientMiddlewareException">A server side error occurred.</exception>
        public Task<ProcessSearchResponse> ProcessSearch(ProcessSearchQuery query,
            CancellationToken cancellationToken = default) =>
            ProcessSearch(
                query.Auftragsnummer,
                query.Id,
                query.BearbeiterBenutzerName,
                query.ErstelltAmBis,
                query.ErstelltAmVon,
                query.FallNr,
                query.FristBis,
                query.FristVon,
                query.GesperrtAm,
                query.Herkunft?.Value(),
                query.IkNummer,
                query.Limit,
                query.Name,
                query.Offset,
                query.UpdateBis,
                query.UpdateVon,
                query.Status?.Value(),
                query.VorgangsStatus?.Value(),
                query.VorgangsTyp.Value(),
                cancellationToken);

        /// <summary>
        ///     Wraps a Try statement around a given action to have a common try implementation
        /// </summary>
        /// <typeparam name="T">result type</typeparam>
        /// <param name="tryFunction">function that will be tried</param>
        /// <param name="cancellationToken">Cancellation token</param>
        private async Task<T> Try<T>(
            Func<CancellationToken, Task<T>> tryFunction,
            CancellationToken cancellationToken,
            bool nullableResult = false)
        {
            // Only ElveriaClientMiddlewareException is caught below. An OperationCanceledException
            // rethrown from the failure branch passes up to the caller without a log line.
            try
            {
                // A caller token gets a linked source with no timer, so the caller decides how
                // long the call may run and RequestTimeout is not applied at this level. A token
                // equal to default counts as None and gets the timer. Without a caller token, the
                // source cancels after RequestTimeout, counted once across all attempts and waits.
                // With ten minutes, four attempts plus thirty seconds of waits must fit into those
                // ten minutes together.
                using var cts = cancellationToken != CancellationToken.None
                    ? CancellationTokenSource.CreateLinkedTokenSource(cancellationToken)
                    : new CancellationTokenSource(RequestTimeout);

                // Both branches call RequestWithPolly with the same source and differ only in the
                // method name written to the log. In each one, the token tryFunction receives is
                // the one Polly passes on, which is cts.Token.
                var result = cancellationToken != CancellationToken.None
                    ? await RequestWithPolly(
                        (_, ct) => tryFunction.Invoke(ct),
                        $"ElveriaClient::Try<{typeof(T)}> - with cancellationToken",
                        nullableResult,
                        cts
                    ).ConfigureAwait(false)
                    : await RequestWithPolly(
                        (_, cts) => tryFunction.Invoke(cts),
                        $"ElveriaClient::Try<{typeof(T)}>",
                        nullableResult,
                        cts
                    ).ConfigureAwait(false);

                // Failure means every retry was used up or the policy was cancelled. Context
                // "Exception" is checked first because the 401 path stores the ElveriaApiException
                // there; FinalException may then only be the cancellation that followed.
                if (result.Outcome == OutcomeType.Failure)
                {
                    // Set by the 401 branch of the retry callback, which stores an
                    // ElveriaApiException there, so that path is wrapped below rather than
                    // rethrown.
                    if (result.Context.TryGetValue("Exception", out var exceptionValue)
                        && exceptionValue is Exception e
                        && e is not null)
                    {
                        // A stored cancellation exception is rethrown as it is, so callers see
                        // cancellation the same way on every path.
                        if (e is OperationCanceledException)
                        {
                            throw e;
                        }

                        // Wrapping keeps the stored exception reachable as the InnerException of
                        // the thrown one.
                        throw new ElveriaClientMiddlewareException("An error occurred in ElveriaClient::Try()", e);
                    }

                    // Consulted only when "Exception" is missing from the Context.
                    if (result.Context.TryGetValue("InnerException", out var inner)
                        && inner is Exception e2 && e2 is not null)
                    {
                        if (e2 is OperationCanceledException)
                        {
                            throw e2;
                        }

                        throw new ElveriaClientMiddlewareException("An error occurred in ElveriaClient::Try()", e2);
                    }

                    // Covers caller cancellation, the RequestTimeout source firing, and the early
                    // cancel after a TaskCanceledException. These reach the caller unwrapped,
                    // since TaskCanceledException derives from OperationCanceledException.
                    if (result.FinalException is OperationCanceledException)
                    {
                        throw result.FinalException;
                    }

                    // Any other final exception left after all attempts is wrapped. When the last
                    // attempts produced only null results, FinalException is null and the wrapper
                    // carries no inner exception.
                    throw new ElveriaClientMiddlewareException("An error occurred in ElveriaClient::Try()", result.FinalException);
                }

                // Rejects a null result that got this far while nullableResult is false, with an
                // inner exception that says so.
                if (result.Result is null && nullableResult == false)
                {
                    throw new ElveriaClientMiddlewareException(
                        "An error occurred in ElveriaClient::Try()", new Exception("Result is null"));
                }

                // For the file calls that allow null, a null result becomes default(T), which is
                // null for these reference types.
                if (result.Result == null)
                {
                    return default;
                }

                // Unhandled is Polly's marker for an exception outside the policy's handled types.
                // It is checked only after the result is known to be non-null.
                if (result.ExceptionType is ExceptionType.Unhandled)
                {
                    throw new ElveriaClientMiddlewareException("An unhandled error occurred in ElveriaClient::Try()",
                        result.FinalException);
                }

                return result.Result;
            }
            catch (ElveriaClientMiddlewareException ex)
            {
                // Logs each wrapped failure from above once, with the job id of the last
                // SetContext. The bare throw below then rethrows it unchanged.
                _logger.LogError(_context?.BackgroundJob.Id, ex, "An error occurred in ElveriaClient::Try()");
                throw;
            }
        }

        /// <summary>
        ///     The store of all instances
        /// </summary>
        private static readonly ConcurrentDictionary<string, ElveriaClient> Clients = new();
    }
}
