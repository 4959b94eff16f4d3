/*
 * Holds the switches that the CommandLine library parses from the command line: two settings file
 * paths, console, developer and SQL-tracing flags, a parent process ID, a queue name and a port.
 * Program reads this one object at startup to choose paths, certificates and ports, and passes it
 * on to Startup.
 */
using CommandLine;

namespace Torrador.FileTransfer.Service.Backend
{
    public class CommandLineOptions
    {
        [Option('w', "appSettingsPathWorker", Required = false,
            HelpText = "Path to the appsettings.Production.json file of the worker.")]
        public string AppSettingsPathWorker { get; set; }

        /// <summary>
        /// Program uses this value as the backend settings path and falls back to a file in the
        /// assembly directory when it is empty.
        /// </summary>
        [Option('a', "appSettingsPath", Required = false,
            HelpText = "Path to the appSettings.production.json file of the worker.")]
        public string AppSettingsPath { get; set; }

        [Option('c', "console", Required = false, HelpText = "Run in console mode.")]
        public bool ConsoleMode { get; set; }

        [Option('d', "developer", Required = false, HelpText = "Run in developer mode.")]
        public bool DeveloperMode { get; set; }

        [Option('t', "tracing", Required = false, HelpText = "Enables sql client tracing.")]
        public bool SqlTracing { get; set; }

        [Option('i', "pid", Required = false, HelpText = "Set the parent PID to run as a child process.")]
        public int ParentProcessId { get; set; }

        [Option('q', "queueName", Required = false, HelpText = "Specifies the current queue name. (Default: default)")]
        public string QueueName { get; set; } = "default";

        /// <summary>
        /// Program sets every Kestrel endpoint to this port and puts it in place of the literal
        /// 6001 in the backend "urls" setting.
        /// </summary>
        [Option('p', "port", Required = false, HelpText = "Specifies the current port. (Default: 6001)")]
        public int Port { get; set; } = 6001;
    }
}
