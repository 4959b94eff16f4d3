namespace Torrador.CampusLicense.Manager.Client;

public class MdmEdifactTokenResult
{
    /// <summary>
    /// A json web token
    /// This will be null when an error message occures
    /// </summary>
    public string? Token { get; set; }
    
    public DateTime ExpirationDate { get; set; }
    
    public string? ErrorMessage { get; set; }
}
