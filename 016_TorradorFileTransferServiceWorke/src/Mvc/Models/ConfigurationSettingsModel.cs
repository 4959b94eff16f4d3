using System;

namespace Torrador.FileTransfer.Service.Worker.Mvc.Models
{
    /// <summary>
    /// The global settings that the configuration page loads.
    /// </summary>
    public class ConfigurationSettingsModel
    {
        public string LeDocumentPath { get; set; }

        public TimeSpan PollingInterval { get; set; }

        public string IxrovoAppPath { get; set; }

        public string TempPath { get; set; }

        public string ProxyUrl { get; set; }

        public string ProxyUser { get; set; }

        public string ProxyPassword { get; set; }

        public bool UseSystemProxy { get; set; }

        public string ElveriaUrl { get; set; }

        public string ElveriaAuthUrl { get; set; }
    }

    /// <summary>
    /// The LE-portal settings of one hospital IK; MaxUploadSize in MiB.
    /// </summary>
    public class ConfigurationIkSettingsModel
    {
        public string Ik { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public int MaxUploadSize { get; set; }
    }

    /// <summary>
    /// The settings of the tenant (database) itself.
    /// </summary>
    public class ConfigurationTenantSettingsModel
    {
        public string CommonStoragePath { get; set; }
    }
}
