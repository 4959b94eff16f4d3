/*
 * Reads command-line switches, picks the settings file and hands startup to BaseProgram.Main as
 * callbacks for the version banner, the settings path, the config manager and the host builder. A
 * "--convert" switch rewrites the worker configuration and ends the process before any host is
 * built. CreateHostBuilder checks the settings version and exits with code 4 on a mismatch, then
 * loads Serilog settings and builds a host that serves HTTP/1.1 and HTTP/2 over HTTPS through
 * Kestrel with enlarged limits, running as a Windows service when requested on Windows.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Service;
using Torrador.IXROVO.Common.Utils;
using Newtonsoft.Json;
using Serilog;
using System.Diagnostics;
using System.Reflection;

namespace Torrador.FileTransfer.Service.Worker
{
    public class Program
    {
        /// <summary>
        /// Starts false and is set to true only by Main, when "--enableRequestLogging" is among the
        /// arguments.
        /// </summary>
        public static bool IsRequestLoggingEnabled;

        public static async Task Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine("Start running startup checks...");

            // ConvertWorkerConfiguration ends in Environment.Exit, so with "--convert" nothing
            // after this check runs, including the request logging switch.
            if (args.Contains("--convert"))
            {
                ConvertWorkerConfiguration();
            }

            if (args.Contains("--enableRequestLogging"))
            {
                IsRequestLoggingEnabled = true;
            }

            // Resolved once and captured by both callbacks below, so the path handed to
            // BaseProgram is the same file LoadConfigManager reads.
            var appSettingsPath = GetAppSettingsPath();

            await BaseProgram.Main<IHostBuilder>(
                "TorradorFileTransferService",
                args,
                () =>
                {
                    Log.Information("PELDERIO FileTransfer Service - Version: {Version}",
                        typeof(Program).Assembly.GetName().Version);
                    Log.Information("Starting PELDERIO FileTransfer Service...");
                },
                () => appSettingsPath,
                () => LoadConfigManager(appSettingsPath),
                CreateHostBuilder);
        }

        /// <summary>
        /// Reads the whole settings file into a WorkerConfiguration with Newtonsoft.Json only to
        /// get IXROVOAppPath, then initialises the config manager from that path and reads its
        /// config file; File.OpenRead throws if the settings file is absent.
        /// </summary>
        private static ConfigManager LoadConfigManager(string appSettingsPath)
        {
            using StreamReader reader = new(File.OpenRead(appSettingsPath));
            var config = JsonConvert.DeserializeObject<WorkerConfiguration>(reader.ReadToEnd());

            ConfigManager configManager = ConfigManager.InitStatic(config.IXROVOAppPath);
            configManager.ReadConfigFile();

            return configManager;
        }

        /// <summary>
        /// Both candidate files sit in the folder of the executing assembly, not the working
        /// directory.
        /// </summary>
        private static string GetAppSettingsPath()
        {
            var appSettingsPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                                               ?? throw new InvalidOperationException(), "appsettings.Production.json");

            // The comparison is ordinal and case-sensitive: "Development" selects
            // appSettings.json, while "development" or any other value keeps
            // appsettings.Production.json.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT")) &&
                Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") == "Development")
            {
                appSettingsPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                                               ?? throw new InvalidOperationException(), "appSettings.json");
            }

            return appSettingsPath;
        }

        private static void ConvertWorkerConfiguration()
        {
            // Passed to the converter as its second argument.
            const bool force = true;

            WorkerConfiguration config;
            // The converter is disposed before Save is called, so the converted object outlives
            // it.
            using (WorkerConfigurationConverter converter = new(Path.GetDirectoryName(typeof(Program).Assembly.Location)
                                                                ?? throw new InvalidOperationException(), force))
            {
                config = converter.Convert<WorkerConfiguration>();
            }

            // Save runs only when Convert returned an object; a null result writes nothing.
            config?.Save();

            // Exit code 5 is returned whether or not a configuration was saved.
            Environment.Exit(5);
        }

        private static IHostBuilder CreateHostBuilder(
            string[] args,
            bool isService,
            bool isUiTestMode)
        {
            // The version check and Serilog settings always use this file, whatever
            // GetAppSettingsPath chose.
            const string appSettingsName = "appsettings.Production.json";

            var path = Path.GetDirectoryName(typeof(Program).Assembly.Location) ??
                       throw new InvalidOperationException();

            // optional is false, so a missing file throws here; reloadOnChange is true.
            IConfigurationRoot config = new ConfigurationBuilder()
                .SetBasePath(path)
                .AddJsonFile(appSettingsName, false, true)
                .Build();

            try
            {
                // The catch handles both a version other than ThreeHundredAndTen and a "Version"
                // value that cannot be converted to the enum, logging to both loggers and exiting
                // with code 4.
                if (config.GetValue<WorkerConfigurationVersion>("Version") !=
                    WorkerConfigurationVersion.ThreeHundredAndTen)
                    throw new Exception("Current appSettings version is not compatible, with current FTS version!");
            }
            catch (Exception e)
            {
                MDMSeriLog.Instance.Fatal(e, "Invalid configuration version found! Please convert!");
                MDMSeriLog.StartUpLogger.Fatal(e, "Invalid configuration version found! Please convert!");
                Environment.Exit(4);
            }

            ReadOnlyConfiguration.LoadSerilogSetting(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), appSettingsName));

            IHostBuilder hostBuilder = Host.CreateDefaultBuilder(args)
                .UseSerilog()
                .ConfigureLogging(logConf =>
                {
                    logConf.AddConsole();
                    logConf.AddSerilog();
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseKestrel((context, options) =>
                    {
                        // 209715200 bytes is 200 MiB (200 × 1024 × 1024), the largest request body
                        // accepted.
                        options.Limits.MaxRequestBodySize = 209715200;
                        options.Limits.KeepAliveTimeout = TimeSpan.FromMinutes(10);
                        options.Limits.Http2.HeaderTableSize = 16384;
                        options.Limits.Http2.MaxStreamsPerConnection = 300;
                        // 16777214 bytes is two bytes under 16 MiB; the window sizes below are
                        // 4,000,000 bytes (about 3.8 MiB).
                        options.Limits.Http2.MaxFrameSize = 16777214;
                        options.Limits.Http2.InitialConnectionWindowSize = 4000000;
                        options.Limits.Http2.InitialStreamWindowSize = 4000000;
                        options.ConfigureEndpointDefaults(endpoints =>
                        {
                            endpoints.Protocols = HttpProtocols.Http1AndHttp2;
                            // With a debugger attached, UseHttps() uses the default development
                            // certificate; otherwise the "SslCertificate" setting names the
                            // certificate file, falling back to a .pfx in the process working
                            // directory rather than the assembly folder.
                            if (Debugger.IsAttached)
                                endpoints.UseHttps();
                            else
                            {
                                var certificateName = context.Configuration.GetValue(typeof(string), "SslCertificate") as string;
                                endpoints.UseHttps(string.IsNullOrWhiteSpace(certificateName)
                                    ? Path.Combine(Directory.GetCurrentDirectory(),
                                        "PELDERIO.FileTransfer.Worker.pfx")
                                    : certificateName);
                            }
                        });
                    });
                    // The listening addresses come from the "urls" key of the Production settings
                    // file; a missing key throws and stops host creation.
                    webBuilder.UseUrls(config.GetValue(typeof(string), "urls") as string ??
                                       throw new InvalidOperationException());
                    // A factory builds Startup so the isUiTestMode flag can be passed alongside
                    // the host configuration.
                    webBuilder.UseStartup<Startup>(webHostBuilderContext =>
                        new Startup(webHostBuilderContext.Configuration, isUiTestMode));
                });

            // Windows service hosting is added only when isService is true and the process runs on
            // Windows; otherwise the plain builder is returned.
            return isService && OperatingSystem.IsWindows() ? hostBuilder.UseWindowsService() : hostBuilder;
        }
    }
}
