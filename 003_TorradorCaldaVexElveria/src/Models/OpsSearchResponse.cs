/*
 * Returns one page of Ops entries as an indexable list, together with its paging details.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OpsSearchResponse
    {
        public string Id { get; set; }
        public IList<OpsDto> OpsListe { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
