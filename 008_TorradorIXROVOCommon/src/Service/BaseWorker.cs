using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.IXROVO.Common.Service.Interfaces;

namespace Torrador.IXROVO.Common.Service
{
    /// <summary>
    /// A hosted worker that is told of settings reloads. IsRunning is true from start to stop;
    /// ExitEvent is signalled when the host stops the worker.
    /// </summary>
    public abstract class BaseWorker : BackgroundService
    {
        private readonly ManualResetEvent _exitEvent = new ManualResetEvent(false);

        protected BaseWorker(IConfigurationMonitor configurationMonitor, IServiceProvider provider)
        {
            Provider = provider;
            configurationMonitor.ConfigurationChanged += ConfigurationReloaded;
        }

        public string WorkerName { get; protected set; }

        protected ILogger Logger { get; set; } = NullLogger.Instance;

        protected IServiceProvider Provider { get; }

        protected bool ConfigChanged { get; set; }

        protected bool IsRunning { get; private set; }

        protected WaitHandle ExitEvent => _exitEvent;

        protected abstract void ConfigurationReloaded(object configuration);

        public override Task StartAsync(CancellationToken cancellationToken)
        {
            _exitEvent.Reset();
            IsRunning = true;
            Logger.LogInformation("{WorkerName} is starting", WorkerName);
            return base.StartAsync(cancellationToken);
        }

        public override Task StopAsync(CancellationToken cancellationToken)
        {
            IsRunning = false;
            _exitEvent.Set();
            Logger.LogInformation("{WorkerName} is stopping", WorkerName);
            return base.StopAsync(cancellationToken);
        }

        public override void Dispose()
        {
            _exitEvent.Dispose();
            base.Dispose();
        }
    }
}
