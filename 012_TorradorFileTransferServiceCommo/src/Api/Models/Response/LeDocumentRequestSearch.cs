/*
 * Holds one document request found by a search: its id, kind, type and explanation, plus the
 * organisation and process ids it belongs to.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.CaldaVex.Elveria.Models;

    public class LeDocumentRequestSearch : BaseResponse
    {
        public string Id { get; set; }

        public string DocumentArt { get; set; }

        public string DocumentType { get; set; }

        public string Erlaeuterung { get; set; }

        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }
    }
}
