/*
 * Pairs one page of Begehungsfall entries with the paging details that describe where that page
 * lies in the full result.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class BegehungsfallSearchResponse
    {
        public IList<BegehungsfallDto> BegehungsfallListe { get; set; }
        public string Id { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
