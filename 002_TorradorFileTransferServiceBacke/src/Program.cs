/*
 * Starts the file-transfer backend host. It parses the command line, resolves a worker settings
 * path and a backend settings path, and can wrap the whole run in an event listener that writes
 * SqlClient events to a file. It then hands callbacks to BaseProgram.IntializeHost. One callback
 * loads a ConfigManager from the application path named in the worker settings, points Hangfire at
 * SQL Server storage and calls CreateHostBuilder, which sets up Serilog, Kestrel limits, HTTPS,
 * URLs and Startup. With a parent PID, the host is stopped when that process exits or a
 * cooperative shutdown request arrives, and Serilog is flushed once the host ends.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CommandLine;
using LittleForker;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Serilog.Extensions.Hosting;
using Torrador.IXROVO.Common.Service;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Hangfire;
using Hangfire.SqlServer;

namespace Torrador.FileTransfer.Service.Backend
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            // Logs the exception and then each inner exception in turn. It exits with code -5 even
            // when the runtime does not mark the exception as terminating.
            AppDomain.CurrentDomain.UnhandledException += (sender, eventArgs) =>
            {
                if (eventArgs.ExceptionObject is Exception ex)
                {
                    Log.Fatal(ex, "Unhandled exception - StackTrace: {StackTrace}", ex.StackTrace);
                    while (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                        Log.Fatal(ex, "Inner exception - StackTrace: {StackTrace}", ex.StackTrace);
                    }
                }
                if (eventArgs.IsTerminating)
                {
                    Log.Fatal($"Terminating due to unhandled exception");
                }
                Environment.Exit(-5);
            };

            // The callback runs only when parsing succeeds; on a parse error or a help request
            // nothing is started.
            await Parser.Default.ParseArguments<CommandLineOptions>(args)
                .WithParsedAsync(async options =>
                {
                    if (options.ConsoleMode)
                    {
                        Console.WriteLine("Running in console mode");
                    }

                    if (options.DeveloperMode)
                    {
                        Console.WriteLine("Running in developer mode");
                    }

                    string appSettingsPathWorker = null;
                    if (!string.IsNullOrEmpty(options.AppSettingsPathWorker))
                    {
                        appSettingsPathWorker = options.AppSettingsPathWorker;
                    }
                    else
                    {
                        // Defaults to the parent of the assembly directory, for example
                        // /srv/app/bin becomes /srv/app/bin/../appsettings.Production.json, or
                        // appSettings.json in developer mode.
                        appSettingsPathWorker = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ".."),
                                                      options.DeveloperMode ? "appSettings.json" : "appsettings.Production.json");
                    }

                    string appSettingsPathBackend = null;
                    if (!string.IsNullOrEmpty(options.AppSettingsPath))
                    {
                        appSettingsPathBackend = options.AppSettingsPath;
                    }
                    else
                    {
                        // Unlike the worker default, this looks in the assembly directory itself,
                        // and the production file name here starts with "appSettings".
                        appSettingsPathBackend = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)),
                                                      options.DeveloperMode ? "appSettings.json" : "appSettings.Production.json");
                    }

                    // Run with SqlClient tracing
                    if (options.SqlTracing)
                    {
                        // The listener is disposed only after Start returns, so it records
                        // SqlClient events for the host's whole lifetime.
                        using (new SqlClientListener())
                        {
                            await Start();
                        }
                    }
                    else
                    {
                        await Start();
                    }

                    // A local function that captures options, both settings paths and args, so the
                    // tracing and plain branches run the same startup.
                    async Task Start()
                    {
                        try
                        {
                            var host = BaseProgram.IntializeHost<IHostBuilder>("TorradorFileTransferBackend", args,
                                actionOnIntialized: () =>
                                {
                                    Log.Information("PELDERIO FileTransfer Service Backend - Version: {Version}", typeof(Program).Assembly.GetName().Version);
                                },
                                pathToAppSettings: () =>
                                {
                                    return appSettingsPathBackend;
                                },
                                configManagerFunc: () =>
                                {
                                    // Reads the worker settings file in full (File.OpenRead throws
                                    // if it is missing), and only IXROVOAppPath from it is used to
                                    // initialise the ConfigManager.
                                    using var streamReader = new StreamReader(File.OpenRead(appSettingsPathWorker));

                                    var config = JsonConvert.DeserializeObject<WorkerConfiguration>(streamReader.ReadToEnd());


                                    var configManager = ConfigManager.InitStatic(config.IXROVOAppPath);
                                    configManager.ReadConfigFile();

                                    return configManager;
                                },
                                createHostBuilderFunc: (arguments, isService, _) =>
                                {
                                    // Loads the worker settings and the ConfigManager again on its
                                    // own, so this callback does not rely on the instance that
                                    // configManagerFunc returns.
                                    ConfigManager configManager = null;
                                    using var streamReader = new StreamReader(File.OpenRead(appSettingsPathWorker));

                                    var config = JsonConvert.DeserializeObject<WorkerConfiguration>(streamReader.ReadToEnd());


                                    configManager = ConfigManager.InitStatic(config.IXROVOAppPath);
                                    configManager.ReadConfigFile();

                                    // Uses the default connection first, then the first entry in
                                    // the connection list, then throws. For example, with
                                    // DefaultConnection null and two listed connections, the first
                                    // one is used; with none at all, host creation fails with
                                    // InvalidOperationException.
                                    string connectionString =
                                        (configManager.DefaultConnection != null
                                            ? DatabaseConnectionHelper.BuildConnectionString(configManager.DefaultConnection)
                                            : null)
                                        ?? (configManager.GetConnectionsLst().FirstOrDefault() is { } firstConnection
                                            ? DatabaseConnectionHelper.BuildConnectionString(firstConnection)
                                            : null)
                                        ?? throw new InvalidOperationException(
                                            "No connection string found in configuration for hangfire - using default or first connection in EVRARAMgmt.config");

                                    // Sets Hangfire's process-wide storage before the host builder
                                    // exists, so it is already in place when Startup configures
                                    // services.
                                    GlobalConfiguration.Configuration.UseSqlServerStorage(connectionString);
                                    return CreateHostBuilder(arguments, isService, appSettingsPathWorker, appSettingsPathBackend, options, options.DeveloperMode);
                                });

                            // StopApplication triggers a graceful shutdown that makes RunAsync
                            // return; both child-process watchers below use it.
                            var hostApplicationLifetime = host.Services.GetRequiredService<IHostApplicationLifetime>();
                            if (options.ParentProcessId > 0)
                            {
                                Console.WriteLine("Running as child process");
                                // The parent-exit watcher and the cooperative-shutdown listener
                                // stay active until RunAsync returns and are disposed in reverse
                                // order afterwards.
                                using (new ProcessExitedHelper(options.ParentProcessId, (exitHelper) => hostApplicationLifetime.StopApplication(), new Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory()))
                                {
                                    using (await CooperativeShutdown.Listen(() => hostApplicationLifetime.StopApplication(), new Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory(), null))
                                    {
                                        await host.RunAsync();
                                    }
                                }
                            }
                            else
                            {
                                await host.RunAsync();
                            }
                        }
                        finally
                        {
                            // Runs even when building or running the host throws, so buffered
                            // Serilog events are written before the exception propagates.
                            Log.CloseAndFlush();
                        }
                    }
                });
        }

        /// <summary>
        /// appSettingsPath is the worker settings file; when relative, it is resolved against the
        /// assembly directory rather than the current directory.
        /// </summary>
        public static IHostBuilder CreateHostBuilder(string[] args, bool isService, string appSettingsPath, string appSettingsPathBackend, CommandLineOptions commandLineOptions, bool isDevelopment = false)
        {
            if (Path.IsPathRooted(appSettingsPath))
            {
                Console.WriteLine("Using absolute path for appSettingsPath");
                appSettingsPath = Path.GetFullPath(appSettingsPath);
            }
            else
            {
                Console.WriteLine("Using relative path for appSettingsPath");
                appSettingsPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), appSettingsPath);
            }
            Console.WriteLine("Using appSettingsPath: " + appSettingsPath);

            IConfigurationRoot config = new ConfigurationBuilder()
                .SetBasePath(Path.GetDirectoryName(appSettingsPath))
                .AddJsonFile(Path.GetFileName(appSettingsPath), optional: false, reloadOnChange: true)
                .Build();

            // The backend path goes through GetFullPath, so a relative value resolves against the
            // current working directory. Both files are required and reload on change.
            IConfigurationRoot configBackend = new ConfigurationBuilder()
                .SetBasePath(Path.GetDirectoryName(Path.GetFullPath(appSettingsPathBackend)))
                .AddJsonFile(Path.GetFileName(appSettingsPathBackend), optional: false, reloadOnChange: true)
                .Build();

            // Serilog is the host's logger, and the console provider is added next to it.
            IHostBuilder hostBuilder = Host.CreateDefaultBuilder(args)
                .UseSerilog()
                .ConfigureLogging(logConf =>
                {
                    logConf.AddConsole();
                    logConf.AddSerilog();
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder
                        .UseKestrel((context, options) =>
                        {
                            // Requests may carry up to 200 MiB (209715200 bytes), and idle
                            // connections stay open for up to 10 minutes.
                            options.Limits.MaxRequestBodySize = 209715200;
                            options.Limits.KeepAliveTimeout = TimeSpan.FromMinutes(10);
                            options.Limits.Http2.HeaderTableSize = 16384;
                            options.Limits.Http2.MaxStreamsPerConnection = 300;
                            options.Limits.Http2.MaxFrameSize = 16777214;
                            options.Limits.Http2.InitialConnectionWindowSize = 4000000;
                            options.Limits.Http2.InitialStreamWindowSize = 4000000;
                            options.ConfigureEndpointDefaults(endpoints =>
                            {
                                // Every endpoint, including those from UseUrls, takes the
                                // command-line port and serves both HTTP/1.1 and HTTP/2 over TLS.
                                endpoints.IPEndPoint.Port = commandLineOptions.Port;
                                endpoints.Protocols = HttpProtocols.Http1AndHttp2;
                                // The single | evaluates both operands. UseHttps() without
                                // arguments uses Kestrel's default certificate, usually the
                                // ASP.NET Core development certificate.
                                if (Debugger.IsAttached | isDevelopment)
                                {
                                    endpoints.UseHttps();
                                }
                                else
                                {
                                    // Reads SslCertificate from host configuration. If it is
                                    // missing or blank, a .pfx in the parent of the current
                                    // working directory is used, opened without a password
                                    // argument.
                                    string? sslCertificatePath = context.Configuration.GetValue(typeof(string), "SslCertificate") as string;

                                    endpoints.UseHttps(string.IsNullOrWhiteSpace(sslCertificatePath) ? Path.Combine(Directory.GetCurrentDirectory(), "..", "PELDERIO.FileTransfer.Worker.pfx") : sslCertificatePath);
                                }
                            });
                        })
                        .UseConfiguration(config);

                    if (configBackend.GetValue(typeof(string), "urls") is string val)
                    {
                        val = val.Replace("6001", commandLineOptions.Port.ToString());
                        Console.WriteLine("Using urls: " + val);
                        webBuilder.UseUrls(val.Split(";"));
                    }

                    // Startup receives the worker configuration, the backend configuration and the
                    // parsed options.
                    webBuilder.UseStartup(_ => new Startup(config, configBackend, commandLineOptions));
                });
            if (isService)
            {
                // Service mode has an effect only on Windows; on other systems isService changes
                // nothing here.
                if (OperatingSystem.IsWindows())
                {
                    hostBuilder.UseWindowsService();
                }
            }

            return hostBuilder;
        }
    }

    /// <summary>
    /// An EventListener that writes each event from the SqlClient event source as a formatted block
    /// to logs/SqlClientListener.log under the application base directory.
    /// </summary>
    public class SqlClientListener : EventListener
    {
        private readonly Serilog.ILogger _logger;

        public SqlClientListener()
        {
            _logger = new LoggerConfiguration()
                .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "SqlClientListener.log"))
                .MinimumLevel.Verbose()
                .CreateLogger();
        }


        protected override void OnEventSourceCreated(EventSource eventSource)
        {
            // The runtime calls this for each event source; only the SqlClient source is enabled,
            // at Informational level with keyword mask 2 passed as given.
            if (eventSource.Name.Equals("Microsoft.Data.SqlClient.EventSource"))
            {
                // for all traces use EventLevel.Verbose
                EnableEvents(eventSource, System.Diagnostics.Tracing.EventLevel.Informational, (EventKeywords)2);
            }
        }

        protected override void OnEventWritten(EventWrittenEventArgs eventData)
        {
            // Events are checked by source name again, so events from any other source enabled on
            // this listener are ignored.
            if (eventData.EventSource.Name != "Microsoft.Data.SqlClient.EventSource")
            {
                return;
            }
            StringBuilder builder = new StringBuilder();
            builder.AppendLine().AppendLine("========================================================================================================");
            builder.Append("Event ID: ").Append(eventData.EventId).AppendLine();
            builder.Append("Event Name: ").Append(eventData.EventName).AppendLine();
            builder.Append("Event Source: ").Append(eventData.EventSource.Name).AppendLine();
            builder.Append("Event Keywords: ").Append(eventData.Keywords).AppendLine();
            builder.Append("Event Level: ").Append(eventData.Level).AppendLine();
            builder.Append("Event Opcode: ").Append(eventData.Opcode).AppendLine();
            // Only the first payload item is written; an event with no payload shows "No payload".
            builder.Append("Event Payload: ").Append(eventData.Payload?.FirstOrDefault() ?? "No payload").AppendLine();
            builder.Append("Event Task: ").Append(eventData.Task).AppendLine();
            builder.Append("Event Version: ").Append(eventData.Version).AppendLine();
            builder.Append("Event Timestamp: ").Append(eventData.TimeStamp).AppendLine();
            builder.AppendLine("========================================================================================================");
            // The logger's minimum level is Verbose, so every formatted event reaches the file.
            _logger.Verbose($"{builder}");
        }
    }
}
