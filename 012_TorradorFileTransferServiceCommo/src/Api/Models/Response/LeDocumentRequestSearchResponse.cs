/*
 * Builds a response holding a list of document requests from three source shapes. Only the
 * search-response overload carries paging data; the others leave PageInformation null. Each
 * overload returns null for null input.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.IXROVO.Database.Tables;
    using Torrador.CaldaVex.Elveria.Models;
    using System.Collections.Generic;
    using System.Linq;

    public class LeDocumentRequestSearchResponse
    {
        /// <summary>
        /// This initializer only holds for direct construction. The first two Map overloads assign
        /// the ?.ToList() result, which is null when the source list is null.
        /// </summary>
        public ICollection<LeDocumentRequestDTO> DocumentRequestListe { get; set; } = new List<LeDocumentRequestDTO>();
        public Torrador.CaldaVex.Elveria.Models.PagingDto PageInformation { get; private set; }

        public static LeDocumentRequestSearchResponse Map(Torrador.CaldaVex.Elveria.Models.DocumentRequestListResponse documentRequestDtOs)
        {
            if (documentRequestDtOs == null)
            {
                return null;
            }

            return new LeDocumentRequestSearchResponse
            {
                DocumentRequestListe = LeDocumentRequestDTO.Map(documentRequestDtOs.DocumentRequestListe)?.ToList(),
            };
        }

        /// <summary>
        /// Copies the paging data by reference from the search response.
        /// </summary>
        public static LeDocumentRequestSearchResponse Map(DocumentRequestSearchResponse documentRequestDtOs)
        {
            if (documentRequestDtOs == null)
            {
                return null;
            }

            return new LeDocumentRequestSearchResponse
            {
                PageInformation = documentRequestDtOs.PageInformation,
                DocumentRequestListe = LeDocumentRequestDTO.Map(documentRequestDtOs.DocumentRequestListe)?.ToList(),
            };
        }

        /// <summary>
        /// Maps inline instead of through LeDocumentRequestDTO.Map, so the title and code fields
        /// stay null. ToArray gives a fixed-size collection, so calling Add on the result throws
        /// NotSupportedException.
        /// </summary>
        public static LeDocumentRequestSearchResponse Map(ICollection<DocumentRequestDto> documentRequestDtOs)
        {
            if (documentRequestDtOs == null)
            {
                return null;
            }

            return new LeDocumentRequestSearchResponse
            {
                DocumentRequestListe = documentRequestDtOs.Select(dto => new LeDocumentRequestDTO
                {
                    Id = dto.Id,
                    DocumentArt = dto.DocumentArt,
                    DocumentType = dto.DocumentType,
                    Erlaeuterung = dto.Erlaeuterung,
                    MandantOrganisationId = dto.MandantOrganisationId,
                    TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId,
                    VorgangsId = dto.VorgangsId,
                }).ToArray(),
            };
        }
    }
}
