/*
 * Builds an EDIFACT MBEG interchange, stores it as a tEvraraMbegQueue row and tries to deliver it,
 * either by writing a file to an output folder (optionally under an impersonated account) or by
 * handing it to a separate WCF proxy process reached through a SignalR hub. EnqueueMessage points
 * the shared DbContext at the tenant database, checks the Edifact token, serializes the message
 * and calls Enqueue. It then adds and saves the row whether delivery succeeded or not, unless
 * building the row threw. Enqueue reparses the stored text and records the outcome on the row
 * object but never saves it, so a direct caller must persist it.
 */
using System.Diagnostics;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi.ErrorContexts;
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
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.Wcf.Proxy.Client.Contracts;
using Torrador.Wcf.Proxy.Hub;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using System.Text;

namespace Torrador.FileTransfer.Service.Common.Manager;

/// <summary>
/// One instance holds a single DbContext whose connection string is switched per call, so calls for
/// different tenants on the same instance affect each other.
/// </summary>
public class MbegQueueManager : IMbegQueueManager
{
    private readonly ILogger<MbegQueueManager> _logger;
    private IXROVOAppDbContext DbContext { get; }
    private ConfigManager ConfigManager { get; }
    private WcfProxyManager WcfProxyManager { get; }
    private MessageHelper301 MessageHelper301 { get; }
    private IHubContext<WcfProxyHub> WcfProxyHub { get; }
    private WorkerConfiguration WorkerConfiguration { get; }

    public MbegQueueManager(IXROVOAppDbContext dbContext, ConfigManager configManager, WcfProxyManager wcfProxyManager, MessageHelper301 messageHelper301, IHubContext<WcfProxyHub> wcfProxyHub, WorkerConfiguration workerConfiguration, ILogger<MbegQueueManager> logger)
    {
        WcfProxyHub = wcfProxyHub;
        WorkerConfiguration = workerConfiguration;
        _logger = logger;
        DbContext = dbContext;
        ConfigManager = configManager;
        WcfProxyManager = wcfProxyManager;
        MessageHelper301 = messageHelper301;

        // Loads the configuration up front so that ConfigManager.GetConnection in
        // InitializeDatabaseConnection has tenant connections to look up.
        ConfigManager.ReadConfigFile();
    }
    public async Task<(bool success, string message)> EnqueueMessage(string dbTenant, string url, string tenant,
        string institution, string username, string password, MBEG mbeg, int storedMbegMessageId, int enqueuedUserId,
        string? outputFolder = null, string? fileName = null,
        ILogger? logger = null)
    {
        // Must run before any DbContext access, because it sets the connection string that the
        // later AddAsync and SaveChangesAsync use.
        if (!InitializeDatabaseConnection(dbTenant))
        {
            return (false, "Failed to initialize database connection!");
        }

        // Check if EdifactToken is valid
        if (!await MessageHelper301.IsEdifactTokenValid(_logger).ConfigureAwait(false))
        {
            // Only the optional caller-supplied logger receives this error, while the token check
            // itself logs through the injected _logger.
            logger?.LogError("Edifact Token is invalid. MBEG process will be aborted. Please check internet connection and proxy settings!");
            return new(false, "Edifact Token is invalid. MBEG process will be aborted. Please check internet connection and proxy settings!");
        }
        
        // Stays null if building the row throws, which is why the failure logs below read its
        // fields with the null-conditional operator.
        tEvraraMbegQueue? mbegQueue = null;
        var res = true;
        Exception? exception = null;
        try
        {
            // The interchange header takes sender and receiver identifiers from the FKT segment,
            // stamped with the local time.
            var unb = UNB_MD.Build(mbeg.FKT.IkAbsender_03, mbeg.FKT.IkEmpfaenger_04, DateTime.Now);

            var globalTenantConfig = WorkerConfiguration.GetGlobalTenantConfig(dbTenant, _logger);
            // The stored tenant comes from the global SAP config, or from the tenant parameter
            // when no such config exists.
            var tenantName = globalTenantConfig?.SapConfig != null ? globalTenantConfig.SapConfig.Tenant : tenant;
            mbegQueue = new tEvraraMbegQueue()
            {
                Tenant = tenantName,
                Institution = institution,
                Username = username,
                Password = password,
                Message = await MessageHelper301.WriteMessageToString(mbeg, unb, _logger).ConfigureAwait(false),
                Url = url,
                EnqueueTime = DateTime.Now,
                IsTransmitted = false,
                RepetitionCount = 0,
                EnqueuedUserId = enqueuedUserId,
                OutputFolder = outputFolder,
                FileName = fileName,
                MessageId = storedMbegMessageId
            };

            // Delivery errors are caught separately so the row is still added and saved below with
            // whatever status Enqueue set before failing.
            try
            {
                res = await Enqueue(mbegQueue).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogCritical(ex, "An error occurred during MbegQueueManager::EnqueueMessage");
                exception = ex;
                res = false;
            }

            await DbContext.tEvraraMbegQueue.AddAsync(mbegQueue).ConfigureAwait(false);
            await DbContext.SaveChangesAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "An error occurred during MbegQueueManager::EnqueueMessage");
            exception = ex;
            res = false;
        }

        // A caught exception wins over res, so the caller gets the exception text even though the
        // row may already have been saved.
        if (exception != null)
        {
            return new(false, $"An error occurred during MbegQueueManager::EnqueueMessage\r\nMessage: {exception.Message}");
        }

        if (res)
        {
            return new(true, string.Empty);
        }

        // Reached only when Enqueue returned false without throwing. The row was saved, so its Id
        // and ErrorMessage point to the stored failure record, and ErrorMessage may be null on
        // paths that do not set it.
        _logger.LogCritical("An error occurred during MbegQueueManager::Enqueue");
        _logger.LogCritical("See database for saved details id {MbegQueueId}", mbegQueue?.Id);
        _logger.LogCritical("{MbegQueueErrorMessage}", mbegQueue?.ErrorMessage);
        return (false, "An error occurred during MbegQueueManager::Enqueue\r\n" +
                       $"See database for saved details id {mbegQueue?.Id}");
    }

    /// <summary>
    /// Chooses the file path when both OutputFolder and FileName are non-empty and the WCF proxy
    /// path otherwise. It sets IsTransmitted, TransmitTime, ErrorMessage and, on the proxy path
    /// only, RepetitionCount.
    /// </summary>
    public async Task<bool> Enqueue(tEvraraMbegQueue mbegQueue)
    {
        bool res;

        if (!string.IsNullOrEmpty(mbegQueue.OutputFolder) &&
            !string.IsNullOrEmpty(mbegQueue.FileName))
        {
            var outFile = Path.Combine(mbegQueue.OutputFolder, mbegQueue.FileName);

            UNB? unbParsed = null;
            MBEG? mbegMessage = null;

            // The stored message string is turned back into ISO-8859-1 bytes because the parser
            // reads from a stream.
            var mem = new MemoryStream(Encoding.GetEncoding("ISO-8859-1").GetBytes(mbegQueue.Message));

            // Keeps the last UNB and the last MBEG seen and ignores other items. A reader error
            // context ends the method with false at once, leaving ErrorMessage unset.
            await foreach (var edi in MessageHelper301.ParseMessage(mem, _logger).ConfigureAwait(false))
            {
                switch (edi)
                {
                    case UNB unb:
                        unbParsed = unb;
                        break;
                    case MBEG parsedMbeg:
                        mbegMessage = parsedMbeg;
                        break;
                    case ReaderErrorContext errorContext:
                        _logger.LogCritical(errorContext.Exception, "Error parsing message! ErrorCode: {ErrorCode} Message: {Message}", errorContext.ReaderErrorCode, errorContext.Message);
                        return false;

                }
            }

            // If either part is missing, these throw out of Enqueue. EnqueueMessage catches that
            // in its inner handler and reports it as an exception.
            ArgumentNullException.ThrowIfNull(unbParsed, nameof(unbParsed));
            ArgumentNullException.ThrowIfNull(mbegMessage, nameof(mbegMessage));

            // Network access is used only when both username and password are set. The stored
            // password is encrypted and is decrypted only on that branch.
            var useNetwork = !string.IsNullOrEmpty(mbegQueue.Username) &&
                             !string.IsNullOrEmpty(mbegQueue.Password);
            var password = useNetwork ? await SimpleAes.DecryptAsync(mbegQueue.Password).ConfigureAwait(false) : string.Empty;
            _logger.LogDebug("UseNetworkDrive: {UseNetwork}", useNetwork);
            if (useNetwork)
            {
                string? domain = null;
                var username = mbegQueue.Username ?? string.Empty;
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
                    // The write runs inside the impersonation, so the file is created with the
                    // supplied account's rights rather than the service's.
                    var res2 = await ImpersonateUser.Impersonate(domain, username, password, () => MessageHelper301.WriteMessage(mbegMessage, unbParsed, outFile, _logger)).ConfigureAwait(false);
                    if (!res2)
                    {
                        mbegQueue.ErrorMessage = $"Error writing message to send folder!\r\n SendFolder: {mbegQueue.OutputFolder}";
                        return false;
                    }
                    _logger.LogDebug("MBEG Message SendFolder: {OutFile}", outFile);
                    mbegQueue.IsTransmitted = true;
                    mbegQueue.TransmitTime = DateTime.Now;
                    return true;
                }
                catch (Exception ex)
                {
                    // An impersonation or write exception returns false without setting
                    // ErrorMessage, so the saved row carries no reason.
                    _logger.LogCritical(ex, "An error occurred during impersonation!");
                    return false;
                }
                finally
                {
                    // Runs on every exit from the try, including both return statements, so the
                    // service identity is restored before the method returns.
                    ImpersonateUser.UndoImpersonation();
                }
            }
            
            // Without credentials the file is written under the service's own identity.
            var res3 = await MessageHelper301.WriteMessage(mbegMessage, unbParsed, outFile, _logger).ConfigureAwait(false);
            if (!res3)
            {
                mbegQueue.ErrorMessage = $"Error writing message to send folder!\r\n SendFolder: {mbegQueue.OutputFolder}";
                return false;
            }
            _logger.LogDebug("MBEG Message SendFolder: {OutFile}", outFile);
            mbegQueue.IsTransmitted = true;
            mbegQueue.TransmitTime = DateTime.Now;
            return true;

        }


        MBEG? mbeg = null;
        // The proxy path needs only the typed MBEG. If parsing yields none, mbeg stays null and
        // the null check inside the send try below turns that into an ordinary failed send.
        var stream = new MemoryStream(Encoding.GetEncoding("ISO-8859-1").GetBytes(mbegQueue.Message));

        await foreach (var edi in MessageHelper301.ParseMessageAsync<MBEG>(stream, _logger, Encoding.GetEncoding("ISO-8859-1")).ConfigureAwait(false))
        {
            mbeg = edi;
        }

        // Process ids of running proxy containers; any hub client whose recorded process id is not
        // among them is treated as lost.
        var pros = Process.GetProcessesByName("Torrador.Wcf.Proxy.Container").Select(p => p.Id).ToList();
        // Kill lost wcf hosts
        foreach (var connectedClient in Torrador.Wcf.Proxy.Hub.WcfProxyHub.ConnectedClients)
        {
            if(!pros.Contains(connectedClient.Value))
            {
                _logger.LogWarning("Found disconnected WcfProxy process! Killing it now!");
                try
                {
                    // Kill failures are logged and skipped. The entry is not removed from
                    // ConnectedClients here.
                    Process.GetProcessById(connectedClient.Value).Kill();
                }
                catch (Exception ex)
                {
                    _logger.LogCritical(ex, "An error occurred during killing WcfProxy!");
                }
            }
        }


        var cancelTokenSource = new CancellationTokenSource();
        // Starts a new proxy process; its id is read back through
        // WcfProxyManager.CurrentProcessId.
        WcfProxyManager.InitializeApplication(cancelTokenSource.Token);

        // Polls once per second. The first check comes after one second, and the method gives up
        // when retryCount reaches 31, after about 31 seconds without a connection.
        var retryCount = 0;
        bool connected;
        do
        {
            await Task.Delay(1000, cancelTokenSource.Token).ConfigureAwait(false);
            // ConnectedClients is a static, process-wide list, so this wait ends only when the
            // proxy started by this call is connected, matched by process id.
            connected = Torrador.Wcf.Proxy.Hub.WcfProxyHub.ConnectedClients.Any(p => p.Value == WcfProxyManager.CurrentProcessId);
            if (!connected)
            {
                retryCount++;
                if (retryCount > 30)
                {
                    _logger.LogCritical("WcfProxy is not connected!");
                    return false;
                }
            }
        } while (!connected);

        var mbegQueueProcessId = WcfProxyManager.CurrentProcessId;
        SendMessageResponse? result = null;
        // Each entry pairs a hub connection id (Key), used to address the client, with the proxy's
        // process id (Value).
        var client = Torrador.Wcf.Proxy.Hub.WcfProxyHub.ConnectedClients.FirstOrDefault(p => p.Value == mbegQueueProcessId);
        try
        {
            ArgumentNullException.ThrowIfNull(mbeg, nameof(mbeg));
            var requestMessage = new SendMessageRequest(mbegQueue.Url, mbegQueue.Tenant, mbegQueue.Institution, mbegQueue.Username,
                mbegQueue.Password, mbeg);
            // Outbound proxy settings are copied only when enabled in the worker configuration.
            if (WorkerConfiguration.UseWebProxyForWcfProxy)
            {
                requestMessage.ProxyUrl = WorkerConfiguration.ProxyUrl;
                requestMessage.ProxyUsername = WorkerConfiguration.ProxyUser;
                requestMessage.ProxyPassword = WorkerConfiguration.ProxyPassword;
            }
            // Waits for the proxy client to run OnSendMessage and return its response. Any
            // exception is logged and leaves result null, which is handled as a failed send below.
            result = await WcfProxyHub.Clients.Client(client.Key).InvokeAsync<SendMessageResponse>("OnSendMessage", requestMessage, cancelTokenSource.Token).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "An error occurred during sending through WcfProxy!");
        }

        try
        {
            // The shutdown request is sent whatever the send outcome. If it cannot be delivered,
            // the started process is killed by id so it does not linger.
            await WcfProxyHub.Clients.Client(client.Key).SendAsync("OnAppShutdownRequested", cancelTokenSource.Token).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "An error occurred during sending shutdown request to WcfProxy!");
            _logger.LogCritical("Forcing shutdown of WcfProxy, now!");
            try
            {
                Process.GetProcessById(mbegQueueProcessId).Kill();
            }
            catch (Exception ex2)
            {
                _logger.LogCritical(ex2, "An error occurred during forcing killing WcfProxy!");
            }
        }


        // On success the response message is still stored in ErrorMessage. On failure
        // RepetitionCount goes up by one, and ErrorMessage becomes null when no response arrived.
        if (result?.Success ?? false)
        {
            mbegQueue.IsTransmitted = true;
            mbegQueue.TransmitTime = DateTime.Now;
            mbegQueue.ErrorMessage = result.Message;
            res = true;
        }
        else
        {
            mbegQueue.IsTransmitted = false;
            mbegQueue.RepetitionCount++;
            mbegQueue.ErrorMessage = result?.Message;
            res = false;
        }
        
        return res;
    }

    /// <summary>
    /// Returns false for a null or empty tenant or one with no configured connection. Otherwise it
    /// rewrites the connection string on the shared DbContext, which every later database call on
    /// this instance uses.
    /// </summary>
    private bool InitializeDatabaseConnection(string? dbTenant)
    {
        if (string.IsNullOrEmpty(dbTenant))
        {
            return false;
        }

        var connection = ConfigManager.GetConnection(dbTenant);
        if (connection == null)
        {
            return false;
        }

        DbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
        return true;
    }
}
