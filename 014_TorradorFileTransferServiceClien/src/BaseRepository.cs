using System;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client.Interfaces;
using Torrador.IXROVO.Common.Config;

namespace Torrador.FileTransfer.Service.Client
{
    /// <summary>
    /// Base of the Worker repositories: builds the client manager for the Worker's address and
    /// initializes the Worker session for the IXROVO connection in use (ConfigManager's actual
    /// connection). The address is the setting <see cref="ServiceUrl"/>, by default the
    /// environment variable FILETRANSFER_SERVICE_URL; without it the repository is not connected.
    /// </summary>
    public abstract class BaseRepository<TManager, TClient> : IBaseRepository
        where TManager : BaseClientManager<TManager, TClient>
        where TClient : WorkerClient, new()
    {
        private Task<bool> _initializeTask = Task.FromResult(false);

        protected BaseRepository(ConfigManager configManager)
        {
            ConfigManager = configManager;
            ReInitialize();
        }

        /// <summary>
        /// The Worker's address, e.g. "http://127.0.0.1:6000/".
        /// </summary>
        public static string ServiceUrl { get; set; } = Environment.GetEnvironmentVariable("FILETRANSFER_SERVICE_URL");

        public ConfigManager ConfigManager { get; }

        public bool IsConnected { get; set; }

        protected TManager ClientManager { get; private set; }

        /// <summary>
        /// True once the Worker has accepted the tenant; false when it could not be reached.
        /// </summary>
        public Task<bool> WaitForInitializeTask() => _initializeTask;

        public void ReInitialize()
        {
            if (string.IsNullOrWhiteSpace(ServiceUrl))
            {
                IsConnected = false;
                _initializeTask = Task.FromResult(false);
                return;
            }

            ClientManager = (TManager)Activator.CreateInstance(typeof(TManager), new Uri(ServiceUrl));
            IsConnected = true;
            _initializeTask = InitializeAsync();
        }

        public async Task<string> Version()
        {
            return await ClientManager.Client.VersionAsync().ConfigureAwait(false);
        }

        public async Task<bool> Ping()
        {
            try
            {
                return string.Equals(await ClientManager.Client.PingAsync().ConfigureAwait(false), "PONG",
                    StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private async Task<bool> InitializeAsync()
        {
            try
            {
                await ClientManager.Client.InitializeAsync(ConfigManager?.ActualConnectionName).ConfigureAwait(false);
                return true;
            }
            catch (Exception)
            {
                IsConnected = false;
                return false;
            }
        }
    }
}
