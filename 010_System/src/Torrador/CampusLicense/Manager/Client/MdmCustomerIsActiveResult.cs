/*
 * Holds the outcome of the active-license check as deserialized from the service. It keeps error
 * texts, the expiry and error flags, and per-ik license data that AddIkLicenseData fills in.
 */
namespace Torrador.CampusLicense.Manager.Client;

public class MdmCustomerIsActiveResult
{
    public IList<string> Errors { get; set; } = new List<string>();
    
    public IDictionary<string, IkLicenseData> IkLicenseData { get; set; } = new Dictionary<string, IkLicenseData>();
    
    public MdmCustomerIsActiveResult()
    {
        IsExpired = false;
    }
    
    public bool IsExpired { get; set; }
    
    public bool HasError { get; set; }
 
    public void AddIkLicenseData(string ik, bool isMbegActive)
    {
        // An existing key is updated in place, after first replacing a null entry with a new
        // object, and a missing key is added. For example, calling with "A", true and then "A",
        // false leaves one entry with IsMbegActive false.
        if (IkLicenseData.TryGetValue(ik, out IkLicenseData? ikLicenseData))
        {
            if (ikLicenseData == null)
            {
                ikLicenseData = new IkLicenseData();
                IkLicenseData[ik] = ikLicenseData;
            }

            ikLicenseData.IsMbegActive = isMbegActive;
            return;
        }
        
        IkLicenseData.Add(ik, new IkLicenseData {
            IsMbegActive = isMbegActive
        });
    }
}

public class IkLicenseData
{
    public bool IsMbegActive { get; set; }
}
