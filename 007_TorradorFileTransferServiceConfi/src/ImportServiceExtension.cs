using System;
using Torrador.IXROVO.Common.Utils;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// New import job settings for a tenant database that has none yet, with the same defaults the
/// converter gives a missing section: activated, hourly, files of the last two days up to
/// 31.12.2099, empty paths.
/// </summary>
public static class ImportServiceExtension
{
    public static Import301Config CreateImport301ConfigForTenant(string tenantName)
    {
        return new Import301Config
        {
            Activated = true,
            PollingInterval = TimeSpan.FromHours(1),
            IncludePattern = string.Empty,
            ExcludePattern = string.Empty,
            StartDate = new GermanDateTime(DateTime.Now.Date.AddDays(-2)),
            EndDate = new GermanDateTime(new DateTime(2099, 12, 31)),
            PathExe = string.Empty,
            Send = string.Empty,
            SourceKH = string.Empty,
            SourceKK = string.Empty,
            Target = string.Empty,
            NetworkUser = new NetWorkUserConfig { Username = string.Empty, Password = string.Empty },
        };
    }

    public static Import21Config CreateImport21ConfigForTenant(string tenantName)
    {
        return new Import21Config
        {
            Activated = true,
            PollingInterval = TimeSpan.FromHours(1),
            IncludePattern = string.Empty,
            PathExe = string.Empty,
            Source = string.Empty,
            Target = string.Empty,
            NetworkUser = new NetWorkUserConfig { Username = string.Empty, Password = string.Empty },
        };
    }
}
