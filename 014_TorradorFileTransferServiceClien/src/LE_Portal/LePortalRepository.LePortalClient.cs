namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public partial class LePortalRepository : BaseRepository<LePortalClientManager, LePortalClient>
    {
    }
}
