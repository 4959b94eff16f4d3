using System;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// The §301 import job of a tenant database.
/// </summary>
public class Import301Config : ICloneable
{
    public bool Activated { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string IncludePattern { get; set; }

    public string ExcludePattern { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public string PathExe { get; set; }

    public string Send { get; set; }

    public string SourceKH { get; set; }

    public string SourceKK { get; set; }

    public string Target { get; set; }

    public NetWorkUserConfig NetworkUser { get; set; }

    /// <summary>
    /// A copy whose network user is a copy too, so that changing the copy leaves this one as it is.
    /// </summary>
    public object Clone()
    {
        var copy = (Import301Config)MemberwiseClone();
        copy.NetworkUser = NetworkUser == null ? null : new NetWorkUserConfig { Username = NetworkUser.Username, Password = NetworkUser.Password };
        return copy;
    }
}
