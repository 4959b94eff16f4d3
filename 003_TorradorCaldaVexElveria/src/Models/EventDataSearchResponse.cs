/*
 * Returns one page of event records with paging details. The list holds full EventDataResponse
 * objects rather than DTOs.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class EventDataSearchResponse
    {
        public ICollection<EventDataResponse> EventDataListe { get; set; }
        public string Id { get; set; }
        public PagingDto PageInformation { get; set; }
    }
}
