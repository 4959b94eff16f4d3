namespace Torrador.FileTransfer.Service.Worker.Mvc.Models
{
    /// <summary>
    /// What every admin page shows: its title and the menu entry that is marked active.
    /// </summary>
    public class BaseViewModel
    {
        public enum ActiveMenu
        {
            Dashboard,
            Hangfire,
            Configuration,
            Tools,
            LePortalProcesses
        }

        public string Title { get; set; }

        public ActiveMenu Active { get; set; }
    }
}
