/*
 * Wraps a page of Vdp search results, converting each list entry through LeVdpResponse.Map and
 * passing the paging information through.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeVdpSearchResponse : BaseResponse
    {
        public string Id { get; set; }

        public ICollection<LeVdpResponse> VdpListe { get; set; }

        public PagingDto PageInformation { get; set; }

        public static LeVdpSearchResponse Create(VdpSearchResponse response)
        {
            if (response == null)
            {
                return null;
            }

            // A null VdpList gives a null VdpListe, not an empty one, and Id is not set here. A
            // null response returns null.
            return new LeVdpSearchResponse
            {
                PageInformation = response.PageInformation,
                VdpListe = response.VdpList?.Select(LeVdpResponse.Map).ToList()
            };
        }
    }
}
