/*
 * Asks for a hospital case's documents in the given folder types, with a RefreshKAIN flag.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class DocumentsRequest
    {
        public string CaseIdHospital { get; set; }

        public FolderIdTypes FolderIdTypes { get; set; }

        public bool RefreshKAIN { get; set; }
    }
}
