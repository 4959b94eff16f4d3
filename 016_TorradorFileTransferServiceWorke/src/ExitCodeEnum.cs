namespace Torrador.FileTransfer.Service.Worker
{
    /// <summary>
    /// The exit codes of the start-up checks. Program uses 4 (settings version) and 5 (converted)
    /// directly.
    /// </summary>
    public enum ExitCodeEnum
    {
        DatabaseCantConnect = 2,
        DatabaseCorrupt = 3
    }
}
