using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Worker.Mvc.Models
{
    /// <summary>
    /// The LE-portal page and the answer of its JSON actions: the processes found and an error
    /// text when a transfer failed.
    /// </summary>
    public class LePortalViewModel : BaseViewModel
    {
        public ProcessSearchResponse Processes { get; set; }

        public string ErrorMessage { get; set; }
    }
}
