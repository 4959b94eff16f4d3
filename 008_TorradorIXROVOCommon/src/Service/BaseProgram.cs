using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using Serilog;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Utils;

namespace Torrador.IXROVO.Common.Service
{
    /// <summary>
    /// The common start of the service programs: logging, the IXROVO configuration, then the host.
    /// </summary>
    public static class BaseProgram
    {
        private const string UiTestModeArgument = "--uiTestMode";

        /// <summary>
        /// Sets up the host (see IntializeHost) and runs it until it stops.
        /// </summary>
        public static async Task Main<THostBuilder>(string name, string[] args, Action onInit, Func<string> pathToAppSettings,
            Func<ConfigManager> configManagerFunc, Func<string[], bool, bool, THostBuilder> createHostBuilder)
            where THostBuilder : IHostBuilder
        {
            try
            {
                using var host = IntializeHost(name, args, onInit, pathToAppSettings, configManagerFunc, createHostBuilder);
                await host.RunAsync().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.Fatal(e, "{Name} terminated unexpectedly", name);
                MDMSeriLog.StartUpLogger.Fatal(e, name + " terminated unexpectedly");
                throw;
            }
            finally
            {
                Log.CloseAndFlush();
            }
        }

        /// <summary>
        /// Configures Serilog from the settings file, reads the IXROVO configuration and points the
        /// MDMSeriLog logger named <paramref name="name"/> at its databases, calls
        /// actionOnIntialized, then builds the host. isService is true when running as a Windows
        /// service, isUiTestMode when the arguments hold --uiTestMode.
        /// </summary>
        public static IHost IntializeHost<THostBuilder>(string name, string[] args, Action actionOnIntialized, Func<string> pathToAppSettings,
            Func<ConfigManager> configManagerFunc, Func<string[], bool, bool, THostBuilder> createHostBuilderFunc)
            where THostBuilder : IHostBuilder
        {
            var isService = WindowsServiceHelpers.IsWindowsService();
            var isUiTestMode = args.Any(a => string.Equals(a, UiTestModeArgument, StringComparison.OrdinalIgnoreCase));

            // A Windows service starts in the system folder; its files lie beside the program.
            if (isService)
            {
                Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            }

            var appSettingsPath = pathToAppSettings();
            ReadOnlyConfiguration.LoadSerilogSetting(appSettingsPath);

            var configManager = configManagerFunc();
            MDMSeriLog.InitStatic(name, appSettingsPath, true, configManager);

            actionOnIntialized?.Invoke();

            return createHostBuilderFunc(args, isService, isUiTestMode).Build();
        }
    }
}
