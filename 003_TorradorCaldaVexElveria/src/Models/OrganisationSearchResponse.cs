/*
 * Returns one page of organisation data entries together with the paging details that describe
 * that page.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OrganisationSearchResponse
    {
        public string Id { get; set; }
        public IList<OrganisationLeDataDto> OrganisationsDatenListe { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
