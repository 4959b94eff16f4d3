/*
 * Holds the same question collection as FragenListResponse, plus paging details for the returned
 * page.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class FragenSearchResponse
    {
        public ICollection<FrageDto> FragenListe { get; set; }
        public string Id { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
