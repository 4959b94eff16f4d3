/*
 * Wraps one page of inspection-case search results. The paging data passes through unchanged, and
 * each case is converted by LeBegehungsfallDTO.Map.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using System.Collections.Generic;
    using System.Linq;

    public class LeBegehungsfallResponse : BaseResponse
    {
        public ICollection<LeBegehungsfallDTO> BegehungsfallListe { get; set; }
        /// <summary>
        /// Private setter, so only Map assigns the paging data.
        /// </summary>
        public Torrador.CaldaVex.Elveria.Models.PagingDto PageInformation { get; private set; }

        public static LeBegehungsfallResponse Map(Torrador.CaldaVex.Elveria.Models.BegehungsfallSearchResponse begehungsfallSearchResponse)
        {
            if (begehungsfallSearchResponse == null)
            {
                return null;
            }

            return new LeBegehungsfallResponse
            {
                PageInformation = begehungsfallSearchResponse.PageInformation,
                BegehungsfallListe = LeBegehungsfallDTO.Map(begehungsfallSearchResponse.BegehungsfallListe).ToList(),
            };
        }
    }
}
