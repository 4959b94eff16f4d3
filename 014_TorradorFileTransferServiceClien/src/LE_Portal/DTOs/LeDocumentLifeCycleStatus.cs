using Torrador.IXROVO.Common;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    /// <summary>
    /// The life-cycle state of an LE document as the Worker reports it; Id is a DOC_STATUS value.
    /// </summary>
    public class LeDocumentLifeCycleStatus : Enumeration
    {
        public LeDocumentLifeCycleStatus(int id, string name)
            : base(id, name)
        {
        }
    }

    public enum DOC_STATUS
    {
        BatchSubmitted = 1,
    }
}
