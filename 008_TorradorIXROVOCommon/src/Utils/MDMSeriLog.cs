/*
 * Wraps Serilog loggers in one class. It builds a logger configuration from either an XML
 * appSettings file or a JSON file. When a ConfigManager is given, events are routed by their
 * "Instance" property to SQL Server tables; otherwise they go to files. InitStatic picks the
 * loader by file extension and then either replaces the global Log.Logger or swaps the logger
 * inside the lazily created Instance object. Separate lazily built loggers write startup errors,
 * user activity and unhandled exceptions to fixed files. The instance methods forward to the
 * wrapped ILogger, dropping null or empty messages and flattening exceptions to text through
 * GetExceptionDetails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Enrichers;
using Serilog.Sinks.File;
using Serilog.Sinks.MSSqlServer;
using Microsoft.Extensions.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;

namespace Torrador.IXROVO.Common.Utils
{
    /// <summary>
    /// Each object holds one ILogger. The static properties cache shared objects, so repeated reads
    /// return the same logger.
    /// </summary>
    public class MDMSeriLog
    {
        /// <summary>
        /// Name used by Instance, and by GetDefaultLogger when it is given a null or empty name. It
        /// also forms the default log file name.
        /// </summary>
        private const string MainApplicationName = "PELDERIO MD-Management";

        /// <summary>
        /// Created on first read of Instance. InitStatic with useInstance set replaces only its
        /// inner logger, not the object, so references already handed out pick up the new logger.
        /// </summary>
        private static MDMSeriLog _instance;
        /// <summary>
        /// Built on first read of the matching property and then reused. Close does not flush
        /// these.
        /// </summary>
        private static MDMSeriLog _startupLogger;
        private static Logger _userActivtyLogger;
        private static MDMSeriLog _unhandledExceptionLogger;

        /// <summary>
        /// Default file layout: millisecond timestamp, then thread and process ids supplied by the
        /// enrichers, a three-letter upper-case level, and the rendered message.
        /// </summary>
        private static readonly string OutputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} ({ThreadId}/{ProcessId}) | [{Level:u3}] | {Message:lj}{NewLine}{Exception}";
        /// <summary>
        /// Same layout, but the machine name is fixed into the text when the class is initialised.
        /// It is used by the fixed-purpose file loggers, which have no thread or process enrichers.
        /// </summary>
        private static readonly string OutputTemplateMachine = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} (" + Environment.MachineName + ") | [{Level:u3}] | {Message:lj}{NewLine}{Exception}";

        /// <summary>
        /// Target of every write wrapper and level check. InitStatic may replace it on the Instance
        /// object.
        /// </summary>
        private ILogger _logger;

        /// <summary>
        /// Constructor.
        /// </summary>
        MDMSeriLog(ILogger logger = null)
        {
            // With no logger passed, this takes whatever Log.Logger is at construction time. Later
            // changes to Log.Logger are not followed.
            _logger = logger ?? Log.Logger;
        }

        /// <summary>
        /// Parse configuration xml to dictionary.
        /// </summary>
        private static Dictionary<string, string> ConfigParser(string confFile)
        {
            // The dictionary is returned empty when the file is missing or has no appSettings
            // element. If loading fails partway, it holds whatever entries were read before the
            // failure, so callers always get a dictionary and fall back to defaults for absent
            // keys.
            var result = new Dictionary<string, string>();

            try
            {
                if (!File.Exists(confFile))
                    return result;

                var document = XDocument.Load(confFile);
                // The '//appSettings' XPath selects the first appSettings element at any depth,
                // not only one directly under the root.
                var element = document.Root?.XPathSelectElement("//appSettings");
                if (element == null)
                    return result;

                foreach (var item in element.Elements())
                {
                    var key = item.Attribute("key")?.Value;

                    // Only keys with the 'serilog:' prefix are kept, and the prefix is removed, so
                    // 'serilog:minimum-level' is stored as 'minimum-level'. A repeated key
                    // overwrites the earlier value.
                    if (key != null && key.StartsWith("serilog:"))
                    {
                        var value = item.Attribute("value")?.Value ?? string.Empty;
                        result[key.Replace("serilog:", "")] = Environment.ExpandEnvironmentVariables(value);
                    }
                }

                return result;
            }
            catch (Exception loadException)
            {
                // Load errors are printed to the console instead of being logged.
                Console.WriteLine(loadException);

                return result;
            }
        }

        private static string GetEntryAssembly()
        {
            // Location of the assembly containing this code. It can be an empty string for
            // assemblies loaded from memory, which EntryAssemblyConfigFile checks for.
            return Assembly.GetExecutingAssembly().Location;
        }

        /// <summary>
        /// Creates the configuration.
        /// </summary>
        /// <returns>LoggerConfiguration</returns>
        private static LoggerConfiguration LoadConfigurationJson(string confJson, string loggerName, ConfigManager configManager = null)
        {
            // When the JSON file does not exist, this stays a bare configuration with no sinks, so
            // the created logger writes nothing.
            var config = new LoggerConfiguration();

            if (File.Exists(confJson))
            {
                // Sinks, levels and other settings come from the JSON through
                // ReadFrom.Configuration. The enrichers and the mapped sink below are added on
                // top.
                var autoConfiguration = new ConfigurationBuilder().AddJsonFile(confJson);
                IConfiguration configurationValues = autoConfiguration.Build();
                // SQL table layout: drops the message template, trace id and span id columns,
                // stores message and exception as VarChar, and adds MachineName and Tenant columns
                // filled from the MachineName and Instance event properties.
                var columnOptions = new ColumnOptions();
                columnOptions.Store.Remove(StandardColumn.MessageTemplate);
                columnOptions.Store.Remove(StandardColumn.TraceId);
                columnOptions.Store.Remove(StandardColumn.SpanId);
                columnOptions.Message.DataType = SqlDbType.VarChar;
                columnOptions.Exception.DataType = SqlDbType.VarChar;
                columnOptions.AdditionalColumns = new List<SqlColumn>();
                columnOptions.AdditionalColumns.Add(new SqlColumn("MachineName", SqlDbType.VarChar, true, 200) { PropertyName = "MachineName" });
                columnOptions.AdditionalColumns.Add(new SqlColumn("Tenant", SqlDbType.VarChar, true, 150) { PropertyName = "Instance" });

                // WriteTo.Map creates one sink per distinct value of the "Instance" property,
                // using "common" for events without it. The lambda decides, per instance, whether
                // that sink is a SQL table or a file.
                config
                    .ReadFrom.Configuration(configurationValues)
                    .Enrich.WithMachineName()
                    .Enrich.WithThreadId()
                    .Enrich.WithThreadName()
                    .Enrich.FromLogContext()
                    .Enrich.WithProcessId()
                    .WriteTo.Map("Instance", "common", (instance, c) =>
                    {
                        if (configManager != null)
                        {
                            // Uses the instance's connection, falling back to the default
                            // connection when the instance has none. The table is named after the
                            // logger with spaces turned into underscores, e.g. "My Log" becomes
                            // Log.My_Log, and is created if missing.
                            c.MSSqlServer(configManager.GetConnection(instance)?.BuildConnectionString() ?? configManager.DefaultConnection?.BuildConnectionString(), new MSSqlServerSinkOptions()
                            {
                                AutoCreateSqlTable = true,
                                SchemaName = "Log",
                                TableName = loggerName.Replace(" ", "_") ?? "",
                            },
                            null,
                            null,
                            LogEventLevel.Verbose,
                            null,
                            columnOptions,
                            null,
                            null);
                            // Returning here keeps the file sink below from also being added when
                            // a ConfigManager is present.
                            return;
                        }

                        // Without a ConfigManager, each instance gets its own file in a logs
                        // folder beside the JSON file. For example, name "A B", machine M and
                        // instance "common" give logs/A_B_M_common_.log, with the date inserted
                        // before the extension by daily rolling. Files are limited to 50 MB
                        // (52428800 bytes), rolled on size, shared, and flushed every 10 seconds.
                        c.File(Path.Combine(Path.GetDirectoryName(confJson), "logs/" + loggerName.Replace(" ", "_") + "_" + Environment.MachineName + "_" + instance + "_.log"), LogEventLevel.Verbose, "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}", null, 52428800, null, false, true, TimeSpan.FromSeconds(10), RollingInterval.Day, true);
                    });
            }

            return config;
        }

        /// <summary>
        /// Creates the configuration.
        /// </summary>
        /// <returns>LoggerConfiguration</returns>
        private static LoggerConfiguration LoadConfigurationXml(string confXml, string loggerName = "", ConfigManager configManager = null)
        {
            // Unlike the JSON loader, enrichers are added first, and every other setting comes
            // from the parsed appSettings keys with fallbacks.
            var config = new LoggerConfiguration()
                .Enrich.With(new ThreadIdEnricher())
                .Enrich.WithProcessId();

            var appSettings = ConfigParser(confXml);

            // A configured path is passed through string.Format with the logger name as {0}.
            // Without one, the file is logs/<name>.<COMPUTERNAME>.log beside the XML file.
            var pathLogFile = appSettings.TryGetValue("write-to:File.path", out string pathLogFilized) ? string.Format(pathLogFilized, loggerName) : Path.Combine(Path.GetDirectoryName(confXml), Environment.ExpandEnvironmentVariables("logs/" + loggerName + ".%COMPUTERNAME%.log"));
            var logTemplate = appSettings.TryGetValue("write-to:File.outputTemplate", out string logTemplatefied) ? logTemplatefied : OutputTemplate;
            // Sharing defaults to on. It is off only when the key is present with a value other
            // than "true" (compared case-insensitively).
            var shareFile = !appSettings.TryGetValue("write-to:File.share", out string shareFilized) || string.Compare(shareFilized, "true", StringComparison.InvariantCultureIgnoreCase) == 0;
            appSettings.TryGetValue("write-to:File.rollingInterval", out var rollingIntervalFilized);
            // Matching is case-sensitive, and anything unmatched falls back to daily rolling, so
            // "hour" or a missing key both give Day.
            var rollingInterval = rollingIntervalFilized switch
            {
                "Hour" => RollingInterval.Hour,
                "Day" => RollingInterval.Day,
                "Month" => RollingInterval.Month,
                "Year" => RollingInterval.Year,
                "Infinite" => RollingInterval.Infinite,
                _ => RollingInterval.Day,
            };

            // The file sink is added only without a ConfigManager; with one, events go to SQL
            // Server below. The async wrapper buffers 10000 events and drops new ones when full
            // instead of blocking. The 1 GB limit is set without roll-on-size. Console output
            // below is on unless the key holds something other than "true".
            if (configManager == null)
                config.WriteTo.Async(a =>
                {
                    a.File(pathLogFile, LogEventLevel.Verbose, logTemplate, null, 1073741824, null, false, shareFile, null, rollingInterval);
                }, 10000, false);

            // Attach additional sinks.
            if (!appSettings.TryGetValue("write-to:Console", out var useValue) || string.Compare(useValue, "true", StringComparison.InvariantCultureIgnoreCase) == 0)
                config.WriteTo.Console();

            appSettings.TryGetValue("minimum-level", out var minLevelValue);
            // Only "Info", "Verbose", "Error" and "Fatal" are recognised. Anything else, including
            // "Warning" or a missing key, sets Debug.
            switch (minLevelValue)
            {
                case "Info":
                    config.MinimumLevel.Information();
                    break;
                case "Verbose":
                    config.MinimumLevel.Verbose();
                    break;
                case "Error":
                    config.MinimumLevel.Error();
                    break;
                case "Fatal":
                    config.MinimumLevel.Fatal();
                    break;

                default:
                    config.MinimumLevel.Debug();
                    break;
            }

            // This SQL layout differs from the JSON loader's: it adds the span id column, and
            // MachineName, ExceptionDetail and Tenant are NVarChar with length -1 (max).
            if (configManager != null)
            {
                ColumnOptions columnOptions = new ColumnOptions();
                columnOptions.Store.Add(StandardColumn.SpanId);
                columnOptions.AdditionalColumns = new List<SqlColumn>();
                columnOptions.AdditionalColumns.Add(new SqlColumn("MachineName", SqlDbType.NVarChar, true, -1) { PropertyName = "MachineName" });
                columnOptions.AdditionalColumns.Add(new SqlColumn("ExceptionDetail", SqlDbType.NVarChar, true, -1) { PropertyName = "ExceptionDetail" });
                columnOptions.AdditionalColumns.Add(new SqlColumn("Tenant", SqlDbType.NVarChar, true, -1) { PropertyName = "Instance" });

                // Same per-instance connection fallback and table naming as in
                // LoadConfigurationJson.
                config.WriteTo.Map("Instance", "common", (instance, c) =>
                {
                    c.MSSqlServer(configManager.GetConnection(instance)?.BuildConnectionString() ?? configManager.DefaultConnection?.BuildConnectionString(), new MSSqlServerSinkOptions()
                    {
                        AutoCreateSqlTable = true,
                        SchemaName = "Log",
                        TableName = loggerName.Replace(" ", "_") ?? "",
                    },
                    null,
                    null,
                    LogEventLevel.Verbose,
                    null,
                    columnOptions,
                    null,
                    null);
                });
            }

            return config;
        }

        /// <summary>
        /// return the filepath of configuration file.
        /// </summary>
        public static string EntryAssemblyConfigFile
        {
            get
            {
                // Appends ".config" to the assembly path, e.g. C:\app\X.dll gives
                // C:\app\X.dll.config. An empty location gives an empty string.
                var assembly = GetEntryAssembly();
                return assembly == "" ? String.Empty : assembly + ".config";
            }
        }

        /// <summary>
        /// Setup a static logger.
        /// </summary>
        public static void InitStatic(string loggerName, string absoluteConfFilePath, bool useInstance = false, ConfigManager configManager = null)
        {
            try
            {
                // The extension alone picks the loader: a path ending in ".json" (case-sensitive)
                // is read as JSON, and anything else is parsed as XML. A null path throws here and
                // ends in the catch below.
                var config = absoluteConfFilePath.EndsWith(".json") switch
                {
                    true => LoadConfigurationJson(absoluteConfFilePath, loggerName, configManager),
                    false => LoadConfigurationXml(absoluteConfFilePath, loggerName, configManager),
                };

                if (useInstance)
                {
                    // Only the new ILogger moves into Instance; the temporary wrapper is
                    // discarded. If Instance has not been read yet, reading it here first builds
                    // the default logger.
                    var l = new MDMSeriLog(config.CreateLogger());
                    Instance._logger = l._logger;
                }
                else
                {
                    // Replaces the global logger. This affects direct Log calls and any MDMSeriLog
                    // constructed afterwards without an explicit logger.
                    Log.Logger = config.CreateLogger();
                }
            }
            catch (Exception exception)
            {
                // The failure is reported through the global Log, which is still the logger set
                // before this call.
                Log.Fatal(exception, "An error occured during initialing MDMSeriLog::InitStatic()");
            }
        }

        /// <summary>
        /// Walks the InnerException chain, inserting each message and stack trace at the front, so
        /// the innermost comes first. Messages are joined with no separator: outer "A" wrapping
        /// inner "B" gives "BA". If any stack trace exists, a "Stacktrace:" line and the
        /// concatenated traces follow. A null exception gives an empty string.
        /// </summary>
        public static string GetExceptionDetails(Exception exception)
        {
            StringBuilder message = new StringBuilder();
            StringBuilder stackTrace = new StringBuilder();

            while (exception != null)
            {
                message.Insert(0, exception.Message);

                if (!string.IsNullOrEmpty(exception.StackTrace))
                {
                    stackTrace.Insert(0, exception.StackTrace);
                }

                exception = exception.InnerException;
            }

            if (string.IsNullOrEmpty(stackTrace.ToString()))
            {
                return message.ToString();
            }
            else
            {
                message.AppendLine();
                message.AppendLine("Stacktrace:");
                message.AppendLine(stackTrace.ToString());

                return message.ToString();
            }
        }

        /// <summary>
        /// Singleton Constructor
        /// </summary>
        public static MDMSeriLog Instance => _instance ?? (_instance = new MDMSeriLog(MDMSeriLog.GetDefaultLogger(MainApplicationName, true, true).CreateLogger()));

        /// <summary>
        /// Get logger.
        /// </summary>
        private static LoggerConfiguration GetDefaultLogger(string loggerName, bool log2Console, bool log2File)
        {
            // A null or empty name falls back to the default application name.
            loggerName = string.IsNullOrEmpty(loggerName) ? MainApplicationName : loggerName;

            var config = new LoggerConfiguration();

            if (log2File)
            {
                // The path is relative, so the logs folder resolves against the current working
                // directory. %COMPUTERNAME% is expanded to the machine name.
                var logfile = Environment.ExpandEnvironmentVariables("logs/" + loggerName + ".%COMPUTERNAME%.log");
                // Async wrapper with a 10000-event buffer that drops events when full. The file is
                // 1 GB-limited, shared and rolled daily.
                config.WriteTo.Async(a => { a.File(logfile, LogEventLevel.Verbose, OutputTemplate, null, 1073741824, null, false, true, null, RollingInterval.Day); }, 10000, false);
            }

            if (log2Console)
                config.WriteTo.Console();

            config.MinimumLevel.Debug();
            config.Enrich.With(new ThreadIdEnricher());
            config.Enrich.WithProcessId();

            return config;
        }

        /// <summary>
        /// Setup with no configurationfile.
        /// </summary>
        public static MDMSeriLog GetLoggerWithName(string loggerName, bool log2Console, bool log2File)
        {
            // Each call builds a new logger and file sink and nothing is cached. Two calls with
            // the same name write to the same shared file through separate sinks.
            return new MDMSeriLog(MDMSeriLog.GetDefaultLogger(loggerName, log2Console, log2File).CreateLogger());
        }

        public static MDMSeriLog StartUpLogger
        {
            get
            {
                // Only Error and Fatal events reach this file.
                if (_startupLogger != null)
                    return _startupLogger;

                var config = new LoggerConfiguration();
                // Fixed relative path with no time-based rolling. Because rollOnFileSizeLimit is
                // set, a new file is started once 10362880 bytes are reached. The file is not
                // shared.
                config.WriteTo.File("logs/PELDERIO MD-Management.StartupError.log", LogEventLevel.Error, OutputTemplateMachine, null, 10362880, null, false, false, null, RollingInterval.Infinite, true);

                return _startupLogger = new MDMSeriLog(config.CreateLogger());
            }
        }

        /// <summary>
        /// Returns the bare Serilog Logger rather than a wrapper, so callers use Serilog's API
        /// directly and the empty-message checks do not apply. Information and above is written.
        /// </summary>
        public static Logger UserActivityLogger
        {
            get
            {
                if (_userActivtyLogger != null)
                    return _userActivtyLogger;

                var config = new LoggerConfiguration();
                config.WriteTo.File("logs/PELDERIO MD-Management.UserActivity.log", LogEventLevel.Information, OutputTemplateMachine, null, 10362880, null, false, false, null, RollingInterval.Infinite, true);

                return _userActivtyLogger = config.CreateLogger();
            }
        }

        public static MDMSeriLog UnhandledExceptionLogger
        {
            get
            {
                if (_unhandledExceptionLogger != null)
                    return _unhandledExceptionLogger;

                var config = new LoggerConfiguration();
                // Same settings as the startup logger, but with half its size limit (5181440
                // bytes).
                config.WriteTo.File("logs/Application.UnhandledExceptions.log", LogEventLevel.Error, OutputTemplateMachine, null, 5181440, null, false, false, null, RollingInterval.Infinite, true);

                return _unhandledExceptionLogger = new MDMSeriLog(config.CreateLogger());
            }
        }

        #region Write wrapper methods
        /// <summary>
        /// Null or empty text is dropped silently, in this and every other string-taking wrapper.
        /// </summary>
        public void Info(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                _logger.Information(message);
            }
        }

        public void Debug(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                _logger.Debug(message);
            }
        }

        /// <summary>
        /// The values are passed to Serilog for structured rendering. Only the template is checked
        /// for emptiness.
        /// </summary>
        public void Debug(string messageTemplate, params object[] propertyValues)
        {
            if (!string.IsNullOrEmpty(messageTemplate))
            {
                _logger.Debug(messageTemplate, propertyValues);
            }
        }

        public void Info(string messageTemplate, params object[] propertyValues)
        {
            if (!string.IsNullOrEmpty(messageTemplate))
            {
                _logger.Information(messageTemplate, propertyValues);
            }
        }

        public void Warning(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                _logger.Warning(message);
            }
        }

        public void Warning(string messageTemplate, params object[] propertyValues)
        {
            if (!string.IsNullOrEmpty(messageTemplate))
            {
                _logger.Warning(messageTemplate, propertyValues);
            }
        }

        public void Error(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                _logger.Error(message);
            }
        }

        public void Error(string messageTemplate, params object[] propertyValues)
        {
            if (!string.IsNullOrEmpty(messageTemplate))
            {
                _logger.Error(messageTemplate, propertyValues);
            }
        }

        /// <summary>
        /// Logs the flattened text of the exception chain as a plain message, so the exception
        /// object is not attached to the event. A null exception gives empty text, which is then
        /// dropped.
        /// </summary>
        public void Error(Exception ex)
        {
            Error(GetExceptionDetails(ex));
        }

        /// <summary>
        /// Behaves exactly like Error(Exception).
        /// </summary>
        public void Entry(Exception exception)
        {
            Error(exception);
        }

        /// <summary>
        /// Writes two separate events: the message first, then the exception details.
        /// </summary>
        public void Error(Exception exception, string message)
        {
            Error(message);
            Error(exception);
        }

        /// <summary>
        /// The message is rendered as a template with the given values, then the exception details
        /// follow as a second event.
        /// </summary>
        public void Error(Exception exception, string message, params object[] parameter)
        {
            Error(message, parameter);
            Error(exception);
        }

        public void Fatal(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                _logger.Fatal(message);
            }
        }

        public void Fatal(string messageTemplate, params object[] propertyValues)
        {
            if (!string.IsNullOrEmpty(messageTemplate))
            {
                _logger.Fatal(messageTemplate, propertyValues);
            }
        }

        /// <summary>
        /// Same flattening as Error(Exception), at Fatal level.
        /// </summary>
        public void Fatal(Exception exception)
        {
            Fatal(GetExceptionDetails(exception));
        }

        /// <summary>
        /// Two separate Fatal events, message first.
        /// </summary>
        public void Fatal(Exception exception, string message)
        {
            Fatal(message);
            Fatal(exception);
        }

        public void Fatal(Exception exception, string message, params object[] parameter)
        {
            Fatal(message, parameter);
            Fatal(exception);
        }

        #endregion

        #region Check log level

        /// <summary>
        /// These report whether the wrapped logger's minimum level lets the level through, so
        /// callers can skip building costly messages.
        /// </summary>
        public bool IsDebugEnabled => _logger.IsEnabled(LogEventLevel.Debug);

        public bool IsInfoEnabled => _logger.IsEnabled(LogEventLevel.Information);

        public bool IsWarnEnabled => _logger.IsEnabled(LogEventLevel.Warning);

        public bool IsErrorEnabled => _logger.IsEnabled(LogEventLevel.Error);

        public bool IsFatalEnabled => _logger.IsEnabled(LogEventLevel.Fatal);

        #endregion

        #region global Close method

        /// <summary>
        /// Flushes and disposes only the global Log.Logger. The loggers held by Instance and the
        /// fixed-purpose properties are left as they are.
        /// </summary>
        public static void Close()
        {
            Log.CloseAndFlush();
        }
        #endregion
    }
}
