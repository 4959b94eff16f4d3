/*
 * Returns one page of document requests together with paging details, which the plain list
 * response does not carry.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class DocumentRequestSearchResponse
    {
        public IList<DocumentRequestDto> DocumentRequestListe { get; set; }
        public string Id { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
