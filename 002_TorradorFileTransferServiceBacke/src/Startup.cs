using Hangfire;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Torrador.FileTransfer.Service.Backend.Processor;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Common.ScopedServices;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database;

namespace Torrador.FileTransfer.Service.Backend
{
    /// <summary>
    /// The Backend's web host: the worker settings bind WorkerConfiguration, and a Hangfire server
    /// works the queue given with -q on the storage that Program set up.
    /// </summary>
    public class Startup
    {
        private readonly IConfigurationRoot _workerConfiguration;
        private readonly IConfigurationRoot _backendConfiguration;
        private readonly CommandLineOptions _commandLineOptions;

        public Startup(IConfigurationRoot workerConfiguration, IConfigurationRoot backendConfiguration, CommandLineOptions commandLineOptions)
        {
            _workerConfiguration = workerConfiguration;
            _backendConfiguration = backendConfiguration;
            _commandLineOptions = commandLineOptions;
        }

        public void ConfigureServices(IServiceCollection services)
        {
            services.Configure<WorkerConfiguration>(_workerConfiguration);
            services.AddScoped(sp => sp.GetRequiredService<IOptionsSnapshot<WorkerConfiguration>>().Value);

            // Program has initialised and read the IXROVO configuration before the host is built.
            services.AddSingleton(_ => ConfigManager.Instance);

            // The storage is already set on GlobalConfiguration (UseSqlServerStorage in Program);
            // the serializer settings are the Worker's, which shows the same jobs on its dashboard.
            services.AddHangfire(config => config.SetDataCompatibilityLevel(CompatibilityLevel.Version_180)
                .UseSimpleAssemblyNameTypeSerializer()
                .UseRecommendedSerializerSettings());
            services.AddHangfireServer(server => server.Queues = new[] { _commandLineOptions.QueueName });

            // What the jobs are built from when Hangfire runs them (009 processors, UploadService).
            services.AddIXROVOAppDb(false).AddImport301Mapper<IXROVOAppDbContext>();
            services.AddSingleton<MessageHelper301>();
            services.AddScoped<IUploadService, UploadService>();
            services.AddSingleton<TenantProcessor>();
        }

        public void Configure(IApplicationBuilder app)
        {
            // Each tenant's jobs go on the queue this Backend works.
            app.ApplicationServices.GetRequiredService<TenantProcessor>().RegisterJobs(_commandLineOptions.QueueName);
        }
    }
}
