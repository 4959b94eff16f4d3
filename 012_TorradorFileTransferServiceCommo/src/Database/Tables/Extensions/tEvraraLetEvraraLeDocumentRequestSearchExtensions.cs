using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions
{
    /// <summary>
    /// tEvraraLetEvraraLeDocumentRequestSearch document requests search Extensions class
    /// </summary>
    public static class tEvraraLetEvraraLeDocumentRequestSearchExtensions
    {
        /// <summary>
        /// Maps the specified le document request sear DTO.
        /// </summary>
        /// <param name="leDocumentRequestSearch">The le document request sear.</param>
        /// <param name="dto">The le document request sear response Dto.</param>
        /// <returns>tEvraraLeDocumentRequestSearch.</returns>
        public static tEvraraLeDocumentRequestSearch Map(this tEvraraLeDocumentRequestSearch leDocumentRequestSearch, LeDocumentRequestDTO dto)
        {
            // A null DTO returns null and does not return the record passed in. Callers that keep
            // the return value lose their reference.
            if (dto == null)
                return null;

            // Only the fields the search record holds are copied: DocumentArt is taken here, while
            // the title and code fields of the DTO are ignored.
            leDocumentRequestSearch.MandantOrganisationId = dto.MandantOrganisationId;
            leDocumentRequestSearch.DocumentType = dto.DocumentType;
            leDocumentRequestSearch.VorgangsId = dto.VorgangsId;
            leDocumentRequestSearch.DocumentArt = dto.DocumentArt;
            leDocumentRequestSearch.Erlaeuterung = dto.Erlaeuterung;
            leDocumentRequestSearch.TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId;
            leDocumentRequestSearch.ObjectId = dto.Id;
            return leDocumentRequestSearch;
        }
    }
}
