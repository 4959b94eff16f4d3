namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// The Windows user for network folders; the password is stored encrypted (SimpleAes).
/// </summary>
public class NetWorkUserConfig
{
    public string Username { get; set; }

    public string Password { get; set; }
}
