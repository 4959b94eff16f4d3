/*
 * Stores an INKA EDIFACT message as a queue row and then delivers it in one of two ways: it writes
 * an EDIFACT file to a folder, or it hands the message to a separate WCF proxy process reached
 * over SignalR. EnqueueMessage points the shared database context at the tenant and checks the
 * EDIFACT token. It then serialises the message with a UNB header into a new tEvraraInkaQueue row
 * and calls Enqueue. Enqueue only changes the row it is given (IsTransmitted, TransmitTime,
 * ErrorMessage, RepetitionCount). EnqueueMessage saves those changes and, on failure, also updates
 * the stored message header's state.
 */
using System.Diagnostics;
using System.Text;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi.ErrorContexts;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Security.Encryption;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.Wcf.Proxy.Client.Contracts;
using Torrador.Wcf.Proxy.Hub;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Torrador.FileTransfer.Service.Common.Manager;

public class InkaQueueManager : IInkaQueueManager
{
    /// <summary>
    /// Shared context whose connection string InitializeDatabaseConnection switches per tenant; all
    /// reads and writes in EnqueueMessage run after that switch.
    /// </summary>
    private IXROVOAppDbContext DbContext { get; }
    private ConfigManager ConfigManager { get; }
    private WcfProxyManager WcfProxyManager { get; }
    private MessageHelper301 MessageHelper301 { get; }
    private WorkerConfiguration WorkerConfiguration { get; }
    /// <summary>
    /// Addresses one proxy connection by its connection id, which is the Key of the static
    /// ConnectedClients map; the map's Value is the proxy's process id.
    /// </summary>
    private IHubContext<WcfProxyHub> WcfProxyHub { get; }
    /// <summary>
    /// Used for all logging here; the optional logger parameter of EnqueueMessage only receives the
    /// invalid-token error.
    /// </summary>
    private readonly ILogger<InkaQueueManager> _logger;

    public InkaQueueManager(
        IXROVOAppDbContext dbContext,
        ConfigManager configManager,
        WcfProxyManager wcfProxyManager,
        MessageHelper301 messageHelper301,
        IHubContext<WcfProxyHub> wcfProxyHub,
        WorkerConfiguration workerConfiguration,
        ILogger<InkaQueueManager> logger)
    {
        WcfProxyHub = wcfProxyHub;
        _logger = logger;
        DbContext = dbContext;
        ConfigManager = configManager;
        WcfProxyManager = wcfProxyManager;
        MessageHelper301 = messageHelper301;
        WorkerConfiguration = workerConfiguration;
        // The configuration file is read once, at construction, so later GetConnection lookups use
        // what was loaded then.
        ConfigManager.ReadConfigFile();
    }

    /// <summary>
    /// Returns (true, empty) only when Enqueue reports success. Exceptions from building, saving or
    /// sending are caught and logged, and turned into a false result with a message.
    /// </summary>
    public async Task<(bool success, string message)> EnqueueMessage(string dbTenant, string url, string tenant, string institution, string username,
        string password,
        INKA inka, int storedInkaMessageNr, int enqueuedUserId, string? outputFolder = null, string? fileName = null, ILogger? logger = null)
    {
        // Must run before any DbContext access, because it sets the connection string for the
        // tenant.
        if (!InitializeDatabaseConnection(dbTenant))
        {
            return (false, "Failed to initialize database connection!");
        }

        var token = await MessageHelper301.IsEdifactTokenValid(_logger).ConfigureAwait(false);
        if (!token)
        {
            logger?.LogError("Edifact Token is invalid. INKA process will be aborted. Please check internet connection and proxy settings!");
            return (false, "Edifact Token is invalid. INKA process will be aborted. Please check internet connection and proxy settings!");
        }

        bool success = true;
        Exception? exception = null;
        tEvraraInkaQueue? inkaQueue = null;
        // This check sits outside the try block, so a missing DbSet throws to the caller instead
        // of returning false.
        ArgumentNullException.ThrowIfNull(DbContext.tEvraraInkaQueue, nameof(DbContext.tEvraraInkaQueue));

        try
        {
            // Enqueue message
            var unb = UNB_MD.Build(inka.FKT.IkAbsender_03, inka.FKT.IkEmpfaenger_04, DateTime.Now);
            // A tenant-level SAP configuration overrides the tenant passed in; without one, the
            // argument is kept.
            var conf = WorkerConfiguration.GetGlobalTenantConfig(dbTenant, _logger);
            string? tenantValue = tenant;
            if (conf?.SapConfig is not null)
            {
                tenantValue = conf.SapConfig.Tenant;
            }

            // Message holds the EDIFACT text from WriteMessageToString, which Enqueue parses back.
            // Password is stored as passed: the file route decrypts it with SimpleAes, while the
            // proxy route sends it unchanged.
            inkaQueue = new tEvraraInkaQueue
            {
                Tenant = tenantValue,
                Institution = institution,
                Username = username,
                Password = password,
                Message = await MessageHelper301.WriteMessageToString(inka, unb, _logger).ConfigureAwait(false),
                Url = url,
                EnqueueTime = DateTime.Now,
                IsTransmitted = false,
                RepetitionCount = 0,
                EnqueuedUserId = enqueuedUserId,
                OutputFolder = outputFolder,
                FileName = fileName,
                MessageId = storedInkaMessageNr
            };

            var entity = await DbContext.tEvraraInkaQueue.AddAsync(inkaQueue).ConfigureAwait(false);
            // The first save assigns the generated Id that the lookup below relies on.
            await DbContext.SaveChangesAsync().ConfigureAwait(false);

            // Reloads the row by its new Id; if that yields null, the method fails without calling
            // Enqueue.
            inkaQueue = await DbContext.tEvraraInkaQueue.FindAsync(entity.Entity.Id).ConfigureAwait(false);

            if (inkaQueue is null)
            {
                return (false, "Failed to save InkaQueue to database!");
            }

            try
            {
                // The inner try lets the row still be saved below with whatever Enqueue set before
                // it threw.
                success = await Enqueue(inkaQueue, dbTenant).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogCritical(ex, "An error occurred during InkaQueueManager::EnqueueMessage");
                exception = ex;
                success = false;
            }

            // Persists Enqueue's changes to the row whether delivery succeeded or not.
            DbContext.tEvraraInkaQueue.Update(inkaQueue);
            await DbContext.SaveChangesAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "An error occurred during InkaQueueManager::EnqueueMessage");
            exception = ex;
            success = false;
        }

        if (success)
        {
            return (true, string.Empty);
        }
        _logger.LogCritical("An error occurred during InkaQueueManager::Enqueue");
        // The id and error message are null when the failure happened before the row was saved.
        _logger.LogCritical("See database for saved details id {InkaQueueId}", inkaQueue?.Id);
        _logger.LogCritical("{InkaQueueErrorMessage}", inkaQueue?.ErrorMessage);

        // The message header is matched by NachrNr against storedInkaMessageNr. With no match,
        // only the error text is returned; exception?.Message is empty when Enqueue simply
        // returned false.
        var entityFromDb = await DbContext.KAIN_INKA_Kopf.FirstOrDefaultAsync<KAIN_INKA_Kopf>(k => k.NachrNr == storedInkaMessageNr)
            .ConfigureAwait(false); ;
        if (entityFromDb is null)
        {
            return (false, "An error occurred during InkaQueueManager::EnqueueMessage\r\nMessage: "
                         + exception?.Message);
        }

        try
        {
            // Uses the same test as Enqueue's route choice: 30 when both output folder and file
            // name are set (file route), otherwise 40 (proxy route).
            entityFromDb.MsgState = !string.IsNullOrEmpty(outputFolder) && !string.IsNullOrEmpty(fileName)
                                    ? 30
                                    : 40;

            DbContext.KAIN_INKA_Kopf.Update(entityFromDb);

            await DbContext.SaveChangesAsync().ConfigureAwait(false);

            // The result stays false even after the header state is saved.
            return (false, "An error occurred during InkaQueueManager::EnqueueMessage\r\nMessage: "
                         + exception?.Message);
        }
        catch (Exception e)
        {
            _logger.LogCritical(e, "An error occurred during InkaQueueManager::EnqueueMessage - Error during updating Inka message state");
            return (false,
                "An error occurred during InkaQueueManager::EnqueueMessage - Error during updating Inka message state\r\nMessage: "
                + e.Message);
        }
    }

    /// <summary>
    /// Chooses the file route when OutputFolder and FileName are both non-empty, and the proxy
    /// route otherwise. It returns true only on delivery and never saves the row itself.
    /// </summary>
    public async Task<bool> Enqueue(tEvraraInkaQueue inkaQueue, string dbTenant)
    {
        if (!string.IsNullOrEmpty(inkaQueue.OutputFolder) && !string.IsNullOrEmpty(inkaQueue.FileName))
        {
            // For example, folder "\\srv\out" and file "a.edi" give "\\srv\out\a.edi".
            var outFile = Path.Combine(inkaQueue.OutputFolder, inkaQueue.FileName);

            // Must read the message again from the wrapped inka object to ensure that they have braces
            // And other attributes required by EDIFACT maintained
            UNB? unbParsed = null;
            EdiMessage? inkaMessage = null;
            // The stored text is turned back into Latin-1 bytes so the EDIFACT reader can parse it
            // from a stream.
            var encoding = Encoding.GetEncoding("ISO-8859-1");

            ArgumentNullException.ThrowIfNull(inkaQueue.Message, nameof(inkaQueue.Message));

            await foreach (var o in MessageHelper301
                        .ParseMessage(new MemoryStream(encoding.GetBytes(inkaQueue.Message)),
                            _logger)
                        .ConfigureAwait((false)))
            {
                // Only UNB and INKA items are kept, and a later item of the same kind overwrites
                // an earlier one. The first reader error returns false without setting
                // ErrorMessage.
                switch (o)
                {
                    case UNB unb:
                        unbParsed = unb;
                        break;
                    case INKA inkaParsedMessage:
                        inkaMessage = inkaParsedMessage;
                        break;
                    case ReaderErrorContext error:
                        _logger.LogCritical(error.Exception, "Error parsing message! ErrorCode: {ErrorCode} Message: {Message}", error.ReaderErrorCode, error.Message);
                        return false;
                }
            }

            // A stream without a UNB or INKA throws here; EnqueueMessage catches it as a failure.
            ArgumentNullException.ThrowIfNull(unbParsed, nameof(unbParsed));
            ArgumentNullException.ThrowIfNull(inkaMessage, nameof(inkaMessage));

            // Impersonation is used only when both username and password are stored; otherwise the
            // write runs under the service account.
            var useNetworkDrive = !string.IsNullOrEmpty(inkaQueue.Username)
                                  && !string.IsNullOrEmpty(inkaQueue.Password);
            var password = useNetworkDrive
                            ? await SimpleAes.DecryptAsync(inkaQueue.Password!).ConfigureAwait(false)
                            : string.Empty;
            _logger.LogDebug("UseNetworkDrive: {UseNetwork}", useNetworkDrive);
            if (useNetworkDrive)
            {
                string? domain = null;
                var username = inkaQueue.Username ?? string.Empty;

                if (username.Contains('\\'))
                {
                    domain = username.Split('\\')[0];
                    username = username.Split('\\')[1];
                }
                else if (username.Contains('@'))
                {
                    domain = username.Split('@')[1];
                    username = username.Split('@')[0];
                }

                try
                {
                    // WriteMessage runs inside the impersonation callback, so the file is created
                    // under the given account.
                    var success = await ImpersonateUser.Impersonate(domain, username, password,
                            () => MessageHelper301.WriteMessage(inkaMessage, unbParsed, outFile, _logger))
                        .ConfigureAwait(false);

                    if (!success)
                    {
                        inkaQueue.ErrorMessage = $"Error writing message to send folder!\r\n SendFolder: {inkaQueue.OutputFolder}";
                        return false;
                    }

                    _logger.LogDebug("INKA Message SendFolder: {OutFile}", outFile);

                    inkaQueue.IsTransmitted = true;
                    inkaQueue.TransmitTime = DateTime.Now;

                    return true;
                }
                catch (Exception e)
                {
                    _logger.LogCritical(e, "An error occurred during impersonation!");
                    inkaQueue.ErrorMessage =  e.Message;

                    return false;
                }
                finally
                {
                    // Runs on every exit, including success, returned failure and exceptions.
                    ImpersonateUser.UndoImpersonation();
                }
            }

            // Same write and bookkeeping as the impersonated branch, but under the process's own
            // account.
            var writeResult = await MessageHelper301.WriteMessage(inkaMessage, unbParsed, outFile, _logger)
                .ConfigureAwait(false);

            if (!writeResult)
            {
                inkaQueue.ErrorMessage = $"Error writing message to send folder!\r\n SendFolder: {inkaQueue.OutputFolder}";
                return false;
            }

            _logger.LogDebug("INKA Message SendFolder: {OutFile}", outFile);

            inkaQueue.IsTransmitted = true;
            inkaQueue.TransmitTime = DateTime.Now;

            return true;
        }
        // Proxy route: the message is parsed again, a proxy process is started and waited for, and
        // the request is sent through the hub.
        INKA? inka = null;

        ArgumentNullException.ThrowIfNull(inkaQueue.Message, nameof(inkaQueue.Message));

        var encoding1 = Encoding.GetEncoding("ISO-8859-1");

        // Keeps the last INKA yielded. If none is yielded, inka stays null and the null check
        // inside the send block is caught there, so the response stays null.
        await foreach (var o in MessageHelper301.ParseMessageAsync<INKA>(
                            new MemoryStream(encoding1.GetBytes(inkaQueue.Message)), _logger, encoding1)
                   .ConfigureAwait(false))
        {
            inka = o;
        }

        // Any hub entry whose process id is not among running proxy container processes is killed;
        // kill failures are only logged.
        var allConnectedProcessIds = Process.GetProcessesByName("Torrador.Wcf.Proxy.Container").Select(x => x.Id)
            .ToList();
        foreach (var client in Torrador.Wcf.Proxy.Hub.WcfProxyHub.ConnectedClients)
        {
            if (!allConnectedProcessIds.Contains(client.Value))
            {
                _logger.LogWarning("Found disconnected WcfProxy process! Killing it now!");
                // Kill the process
                try
                {
                    var process = Process.GetProcessById(client.Value);
                    process.Kill();
                }
                catch (Exception e)
                {
                    _logger.LogCritical(e, "An error occurred during killing WcfProxy!");
                }
            }
        }

        // The same token is passed to proxy start-up, the polling delay, the invoke call and the
        // shutdown send.
        var cancellationTokenSource = new CancellationTokenSource();
        WcfProxyManager.InitializeApplication(cancellationTokenSource.Token);

        // Polls once per second. c rises only on a failed check, and the 61st failed check (c = 61
        // > 60) gives up after about a minute.
        var c = 0;
        bool isConnected;
        do
        {
            await Task.Delay(1000, cancellationTokenSource.Token).ConfigureAwait(false);

            // Only the client whose value matches CurrentProcessId counts, as the send below
            // targets it.
            isConnected = Torrador.Wcf.Proxy.Hub.WcfProxyHub.ConnectedClients.Any(p => p.Value == WcfProxyManager.CurrentProcessId);
            if (!isConnected && ++c > 60)
            {
                _logger.LogCritical("WcfProxy is not connected!");
                return false;
            }
        } while (!isConnected);

        var processId = WcfProxyManager.CurrentProcessId;
        var conf = WorkerConfiguration.GetGlobalTenantConfig(dbTenant, _logger); ;
        // Defaults to the old API when there is no tenant config, no SAP config, or no flag value.
        var useOldInkaApi = conf?.SapConfig?.UseOldInkaApi ?? true;

        SendMessageResponse? response = null;
        // Looks up the connection whose process id matches the started proxy; the loop above saw
        // such an entry.
        var connectedClient =
            Torrador.Wcf.Proxy.Hub.WcfProxyHub.ConnectedClients.FirstOrDefault(p => p.Value == processId);
        try
        {
            try
            {
                ArgumentNullException.ThrowIfNull(inka, nameof(inka));
                ArgumentNullException.ThrowIfNull(inkaQueue.Url, nameof(inkaQueue.Url));
                ArgumentNullException.ThrowIfNull(inkaQueue.Tenant, nameof(inkaQueue.Tenant));
                ArgumentNullException.ThrowIfNull(inkaQueue.Institution, nameof(inkaQueue.Institution));
                ArgumentNullException.ThrowIfNull(inkaQueue.Username, nameof(inkaQueue.Username));
                ArgumentNullException.ThrowIfNull(inkaQueue.Password, nameof(inkaQueue.Password));

                var request = new SendMessageRequest(inkaQueue.Url, inkaQueue.Tenant, inkaQueue.Institution,
                    inkaQueue.Username, inkaQueue.Password, inka, useOldInkaApi);

                // Web proxy settings are attached only when the worker configuration enables them.
                if (WorkerConfiguration.UseWebProxyForWcfProxy)
                {
                    request.ProxyUrl = WorkerConfiguration.ProxyUrl;
                    request.ProxyUsername = WorkerConfiguration.ProxyUser;
                    request.ProxyPassword = WorkerConfiguration.ProxyPassword;
                }

                // InvokeAsync waits for the client's SendMessageResponse. Any exception, including
                // the null checks above, is logged and leaves response null.
                response = await WcfProxyHub.Clients
                    .Client(connectedClient.Key)
                    .InvokeAsync<SendMessageResponse>("OnSendMessage", request, cancellationTokenSource.Token)
                    .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logger.LogCritical(e, "An error occurred during sending through WcfProxy!");
            }
        }
        finally
        {
            try
            {
                // Asks the proxy to shut down after every send attempt. If that fails, the proxy
                // process is killed by its recorded id.
                await WcfProxyHub.Clients.Client(connectedClient.Key).SendAsync("OnAppShutdownRequested", cancellationTokenSource.Token)
                    .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logger.LogCritical(e, "An error occurred during sending shutdown request to WcfProxy!");
                _logger.LogCritical("Forcing shutdown of WcfProxy, now!");
                try
                {
                    // Kill the process
                    var process = Process.GetProcessById(processId);
                    process.Kill();
                }
                catch (Exception ex)
                {
                    _logger.LogCritical(ex, "An error occurred during forcing killing WcfProxy!");
                }
            }
        }


        // On success, ErrorMessage still takes the response's message text.
        if (response?.Success ?? false)
        {
            inkaQueue.IsTransmitted = true;
            inkaQueue.TransmitTime = DateTime.Now;
            inkaQueue.ErrorMessage = response.Message;
            return true;
        }

        // Only proxy-route failures increment RepetitionCount; file-route failures leave it
        // unchanged. A missing response leaves ErrorMessage null.
        inkaQueue.IsTransmitted = false;
        inkaQueue.RepetitionCount++;
        inkaQueue.ErrorMessage = response?.Message;

        return false;
    }

    /// <summary>
    /// Returns false for an empty tenant or when no connection is configured for it. Otherwise it
    /// rewrites the shared context's connection string.
    /// </summary>
    private bool InitializeDatabaseConnection(string dbTenant)
    {
        if (string.IsNullOrEmpty(dbTenant))
        {
            return false;
        }

        var connection = ConfigManager.GetConnection(dbTenant);

        if (connection is null)
        {
            return false;
        }

        DbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);

        return true;
    }
}
