using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Torrador.IXROVO.Common.Config
{
    /// <summary>
    /// Reads the tenant connections of the IXROVO installation from EVRARAMgmt.config in the
    /// IXROVO application folder:
    /// &lt;connections&gt;&lt;connection name="" server="" database="" user="" password="" isDefault="true"/&gt;&lt;/connections&gt;
    /// </summary>
    public class ConfigManager
    {
        public const string ConfigFileName = "EVRARAMgmt.config";

        private static ConfigManager _instance;
        private static readonly object InstanceLock = new object();

        private IReadOnlyList<Connection> _connections = Array.Empty<Connection>();

        private ConfigManager(string ixrovoAppPath)
        {
            IXROVOAppPath = ixrovoAppPath;
        }

        /// <summary>
        /// The manager of the last InitStatic call.
        /// </summary>
        public static ConfigManager Instance => _instance;

        public string IXROVOAppPath { get; }

        public string ConfigFilePath => Path.Combine(IXROVOAppPath ?? string.Empty, ConfigFileName);

        /// <summary>
        /// The connection in use: the default connection, else the first one.
        /// </summary>
        public string ActualConnectionName { get; private set; }

        public Connection ActualConnection => GetConnection(ActualConnectionName);

        public Connection DefaultConnection => _connections.FirstOrDefault(c => c.IsDefault);

        /// <summary>
        /// Sets up the manager for the IXROVO application folder. The same folder keeps the same
        /// manager, with the connections it has read.
        /// </summary>
        public static ConfigManager InitStatic(string ixrovoAppPath)
        {
            lock (InstanceLock)
            {
                if (_instance == null || !string.Equals(_instance.IXROVOAppPath, ixrovoAppPath, StringComparison.OrdinalIgnoreCase))
                {
                    _instance = new ConfigManager(ixrovoAppPath);
                }

                return _instance;
            }
        }

        /// <summary>
        /// Reads the connections from EVRARAMgmt.config.
        /// </summary>
        public void ReadConfigFile()
        {
            if (!File.Exists(ConfigFilePath))
            {
                throw new FileNotFoundException("The IXROVO configuration " + ConfigFileName + " was not found.", ConfigFilePath);
            }

            var document = XDocument.Load(ConfigFilePath);
            var connections = document.Descendants("connection")
                .Select(e => new Connection
                {
                    Name = (string)e.Attribute("name") ?? string.Empty,
                    Server = (string)e.Attribute("server") ?? string.Empty,
                    Database = (string)e.Attribute("database") ?? string.Empty,
                    User = (string)e.Attribute("user") ?? string.Empty,
                    Password = (string)e.Attribute("password") ?? string.Empty,
                    IsDefault = string.Equals((string)e.Attribute("isDefault"), "true", StringComparison.OrdinalIgnoreCase),
                })
                .Where(c => !string.IsNullOrWhiteSpace(c.Name))
                .ToList();

            _connections = connections;

            if (GetConnection(ActualConnectionName) == null)
            {
                ActualConnectionName = (DefaultConnection ?? connections.FirstOrDefault())?.Name;
            }
        }

        public IEnumerable<Connection> GetConnectionsLst()
        {
            return _connections;
        }

        /// <summary>
        /// The connection with the given tenant name, or null when there is none.
        /// </summary>
        public Connection GetConnection(string tenantName)
        {
            if (string.IsNullOrEmpty(tenantName))
            {
                return null;
            }

            return _connections.FirstOrDefault(c => string.Equals(c.Name, tenantName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
