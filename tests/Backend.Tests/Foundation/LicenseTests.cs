/*
 * Writes a licence file in the signed XML layout whose signature does not match its data.
 * Validating it directly must give "False" or throw a LicenseValidationException. A LicenseManager
 * initialised on that folder must grant no module and no IK. A second test asks the campus licence
 * manager about the same file and expects an exception when the server cannot be reached.
 */
using System.Text;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.CampusLicense.Manager.Client;
using Torrador.His.Licensing;
using Torrador.IXROVO.Common.Licensing;

namespace Backend.Tests.Foundation;

public class LicenseTests
{
    private const string Key = "test-key";

    /// <summary>
    /// A licence document in the signed layout whose signature block does not match its data.
    /// </summary>
    private static string WriteUnverifiableLicense(string ixrovoPath)
    {
        // A fixed seed of 7 makes the signature bytes the same on every run.
        var sign = new byte[131];
        new Random(7).NextBytes(sign);
        var folder = Directory.CreateDirectory(Path.Combine(ixrovoPath, LicenseManager.LicenseFolder)).FullName;
        var file = Path.Combine(folder, LicenseManager.LicenseFileName);
        File.WriteAllText(file,
            "<signedXml><srcData><license><ik>260000001</ik><modules><MBEG>true</MBEG><FIBU>true</FIBU><LEPortal>true</LEPortal></modules></license></srcData>" +
            $"<sign>{Convert.ToBase64String(sign)}</sign></signedXml>", Encoding.GetEncoding("ISO-8859-1"));
        return file;
    }

    [Fact]
    public void LicenceThatFailsValidationIsRefused()
    {
        using var folder = new TempFolder();
        var file = WriteUnverifiableLicense(folder.Path);

        // The file path is encrypted with the key before the licence is created, and the
        // validation result is decrypted with the same key.
        var license = LicenseCreator.Instance.CreateLicense(ParamCrypter.Encrypt(file, Key), Key);
        var refusedOrThrown = Record.Exception(() => Assert.Equal("False", ParamCrypter.Decrypt(license.Validate(Key), Key)));
        Assert.True(refusedOrThrown is null or LicenseValidationException, refusedOrThrown?.ToString());

        // Initialising the manager on the folder reads the licence file written above.
        LicenseManager.InitStatic(folder.Path);
        Assert.Equal(folder.Path, LicenseManager.Instance.IXROVOAppPath);
        Assert.False(LicenseManager.Instance.MBEGLicensed || LicenseManager.Instance.FIBULicensed || LicenseManager.Instance.LEPortalLicensed);
        Assert.Empty(LicenseManager.Instance.IkList);
    }

    [Fact]
    public async Task CampusLicenceServerThatCannotBeReachedIsAnError()
    {
        using var folder = new TempFolder();
        var file = WriteUnverifiableLicense(folder.Path);
        var manager = new MdmCampusLicenseManager(NullLogger.Instance, useSystemProxy: false);

        // The licence is handed over as a stream factory.
        await Assert.ThrowsAsync<MdmCampusLicenseManagerException>(() => manager.IsActive(() => File.OpenRead(file)));
    }
}
