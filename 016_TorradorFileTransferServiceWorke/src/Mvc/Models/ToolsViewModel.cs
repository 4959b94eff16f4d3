namespace Torrador.FileTransfer.Service.Worker.Mvc.Models
{
    /// <summary>
    /// The tools page (copy LE documents, import the ANFM archive); its data comes through the
    /// page's own calls.
    /// </summary>
    public class ToolsViewModel : BaseViewModel
    {
    }
}
