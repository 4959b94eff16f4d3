/*
 * Wraps a page of Ze search results for internal callers, converting each entry with LeZeDTO.Map.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeZeSearchResponse : BaseResponse
    {
        public string Id { get; set; }

        public PagingDto PageInformation { get; set; }

        public ICollection<LeZeDTO> ZeListe { get; set; }

        internal static LeZeSearchResponse Map(ZeSearchResponse zeSearchResponse)
        {
            if (zeSearchResponse == null)
            {
                return null;
            }

            // ToList runs the lazy LeZeDTO.Map right away. A null ZeListe becomes an empty list,
            // while a null response gives null.
            return new LeZeSearchResponse
            {
                PageInformation = zeSearchResponse.PageInformation,
                ZeListe = LeZeDTO.Map(zeSearchResponse.ZeListe).ToList()
            };
        }
    }
}
