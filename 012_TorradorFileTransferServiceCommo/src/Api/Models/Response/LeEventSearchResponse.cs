/*
 * Wraps one page of event search results, taking the paging data and the event list from a search
 * response.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.CaldaVex.Elveria.Models;
    using System.Collections.Generic;
    using System.Linq;

    public class LeEventSearchResponse : BaseResponse
    {
        public ICollection<EventDataResponse> EventDataListe { get; set; }
        public string Id { get; set; }
        public PagingDto PageInformation { get; set; }

        /// <summary>
        /// Reads response members directly, so response must not be null. Id is left unset.
        /// </summary>
        public static LeEventSearchResponse Create(EventDataSearchResponse response)
        {
            return new LeEventSearchResponse()
            {
                PageInformation = response.PageInformation,
                EventDataListe = (ICollection<EventDataResponse>)LeEventDataResponse.Map(response.EventDataListe).ToList(),
            };
        }
    }
}
