/*
 * Writes a licence file into the application path's license folder and builds the licence service
 * on that path and a temp directory. With no licence server reachable, IsMbegLicensed must throw
 * MdmCampusLicenseManagerException and leave no license.dat under temp/Campus.
 */
using Backend.Tests.Foundation;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.CampusLicense.Manager.Client;
using Torrador.FileTransfer.Service.Common.Licensing;
using Torrador.FileTransfer.Service.Configuration;

namespace Backend.Tests.Common;

public class LicensingTests
{
    [Fact]
    public async Task IsMbegLicensedRefusesWhenTheLicenceServerCannotBeReached()
    {
        using var folder = new TempFolder();
        Directory.CreateDirectory(folder.Combine("ixrovo", "license"));
        File.WriteAllText(folder.Combine("ixrovo", "license", "3MMDKManagement.liz"), "<license />");
        var service = new MdmCampusLicenseService(
            new WorkerConfiguration { TempDirectory = folder.Combine("temp"), IXROVOAppPath = folder.Combine("ixrovo") },
            NullLogger<MdmCampusLicenseService>.Instance);

        await Assert.ThrowsAsync<MdmCampusLicenseManagerException>(() => service.IsMbegLicensed("260100023"));
        Assert.False(File.Exists(folder.Combine("temp", "Campus", "license.dat")));
    }
}
