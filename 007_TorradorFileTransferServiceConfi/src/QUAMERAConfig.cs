namespace Torrador.FileTransfer.Service.Configuration;

public class QUAMERAConfig
{
    public string Url { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public string StoragePath { get; set; }
}
