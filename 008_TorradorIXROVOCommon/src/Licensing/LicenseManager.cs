using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Torrador.His.Licensing;
using Torrador.IXROVO.Common.Utils;

namespace Torrador.IXROVO.Common.Licensing
{
    /// <summary>
    /// The modules and hospital IKs of the installation's licence
    /// &lt;IXROVOAppPath&gt;/license/3MMDKManagement.liz. The document is read and its signature checked
    /// by Torrador.His.Licensing; it counts only when it is signed with the vendor's key. Without a
    /// valid licence every module is off and the IK list is empty. Data read from srcData:
    /// license/ik (one per hospital IK) and license/modules/MBEG, FIBU, LEPortal ("true" or "1").
    /// </summary>
    public class LicenseManager
    {
        public const string LicenseFolder = "license";
        public const string LicenseFileName = "3MMDKManagement.liz";

        /// <summary>
        /// Key that Torrador.His.Licensing uses to hide the values passed to and from it.
        /// </summary>
        private const string ParameterKey = "Torrador.IXROVO.Common.Licensing";

        /// <summary>
        /// The vendor's public signing key (RSA modulus, Base64). It is not part of this code, so
        /// no licence document is accepted here.
        /// </summary>
        private const string VendorPublicKey = "YOUR_LICENSE_PUBLIC_KEY";

        private static LicenseManager _instance;
        private static readonly object InstanceLock = new object();

        private LicenseManager(string ixrovoAppPath)
        {
            IXROVOAppPath = ixrovoAppPath;
        }

        /// <summary>
        /// The licence of the last InitStatic call; unlicensed before the first one.
        /// </summary>
        public static LicenseManager Instance => _instance ?? new LicenseManager(null);

        public string IXROVOAppPath { get; }

        public IReadOnlyCollection<string> IkList { get; private set; } = Array.Empty<string>();

        public bool MBEGLicensed { get; private set; }

        public bool FIBULicensed { get; private set; }

        public bool LEPortalLicensed { get; private set; }

        /// <summary>
        /// Reads the licence of the IXROVO application folder. Without reload a licence already
        /// read for the same folder is kept.
        /// </summary>
        public static void InitStatic(string ixrovoAppPath, bool reload = true)
        {
            lock (InstanceLock)
            {
                if (!reload && _instance != null && string.Equals(_instance.IXROVOAppPath, ixrovoAppPath, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                var licenseManager = new LicenseManager(ixrovoAppPath);
                licenseManager.Load(Path.Combine(ixrovoAppPath ?? string.Empty, LicenseFolder, LicenseFileName));
                _instance = licenseManager;
            }
        }

        private void Load(string licenseFile)
        {
            if (!File.Exists(licenseFile))
            {
                MDMSeriLog.Instance.Warning("No licence found at {LicenseFile}", licenseFile);
                return;
            }

            try
            {
                var license = LicenseCreator.Instance.CreateLicense(ParamCrypter.Encrypt(licenseFile, ParameterKey), ParameterKey);
                if (!bool.Parse(ParamCrypter.Decrypt(license.Validate(ParameterKey), ParameterKey)))
                {
                    MDMSeriLog.Instance.Error("The licence {LicenseFile} is not valid", licenseFile);
                    return;
                }

                if (!IsSignedByVendor(licenseFile))
                {
                    MDMSeriLog.Instance.Error("The licence {LicenseFile} is not signed by the vendor", licenseFile);
                    return;
                }

                IkList = GetValues(license, "license.ik").Where(ik => !string.IsNullOrWhiteSpace(ik)).Distinct().ToList();
                MBEGLicensed = IsModuleLicensed(license, "MBEG");
                FIBULicensed = IsModuleLicensed(license, "FIBU");
                LEPortalLicensed = IsModuleLicensed(license, "LEPortal");
            }
            catch (Exception e)
            {
                MDMSeriLog.Instance.Error(e, "Unable to read the licence " + licenseFile);
            }
        }

        private static bool IsModuleLicensed(ILicense license, string module)
        {
            return GetValues(license, "license.modules." + module).Any(v => v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase));
        }

        private static IEnumerable<string> GetValues(ILicense license, string attribute)
        {
            license.SetAttribute(ParamCrypter.Encrypt(attribute, ParameterKey), ParameterKey);
            var count = license.GetAttributeCount();
            for (var i = 0; i < count; i++)
            {
                yield return ParamCrypter.Decrypt(license.GetAttribute(i, ParameterKey), ParameterKey);
            }
        }

        /// <summary>
        /// The signature block carries the key it was made with (after the 64-byte signature, a
        /// 64-byte modulus); it must be the vendor's.
        /// </summary>
        private static bool IsSignedByVendor(string licenseFile)
        {
            byte[] vendorModulus;
            try
            {
                vendorModulus = Convert.FromBase64String(VendorPublicKey);
            }
            catch (FormatException)
            {
                return false;
            }

            var document = new XmlDocument { XmlResolver = null };
            document.Load(licenseFile);
            var sign = Convert.FromBase64String(document.DocumentElement?["sign"]?.InnerText.Trim() ?? string.Empty);
            byte xor = 0xDE;
            for (var i = 0; i < sign.Length; i++)
            {
                sign[i] = (byte)(sign[i] ^ xor++);
            }

            return sign.Length >= 128 && sign.Skip(64).Take(64).SequenceEqual(vendorModulus);
        }
    }
}
