/*
 * Returns one page of Icd entries as an indexable list, together with its paging details.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class IcdSearchResponse
    {
        public IList<IcdDto> IcdListe { get; set; }
        public string Id { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
