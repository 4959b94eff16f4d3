/*
 * Keeps license data per string key in a ConcurrentDictionary for access from several threads. It
 * answers MBEG license checks per hospital, refreshes from the campus manager with an optional
 * Hangfire context, and offers Flush.
 */
using static Torrador.FileTransfer.Service.Common.Licensing.MdmCampusLicenseService;
using Hangfire.Server;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Common.Interfaces
{
    public interface IMdmCampusLicenseService
    {
        ConcurrentDictionary<string, IkLicenseData> LicenseData { get; }

        Task<bool> IsMbegLicensed(string ikHospital);

        Task UpdateLicenseInformationFromCampusManager(PerformContext context = null);

        Task Flush();
    }
}
