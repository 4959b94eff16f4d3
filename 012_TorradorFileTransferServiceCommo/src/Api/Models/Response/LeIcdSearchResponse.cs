/*
 * Turns an IcdSearchResponse into an LeIcdSearchResponse, keeping the paging data and converting
 * each ICD entry.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeIcdSearchResponse : BaseResponse{
    public string Id { get; set; }
    public ICollection<LeIcdDTO> IcdListe { get; set; }
    public PagingDto PageInformation { get; set; }

    public static LeIcdSearchResponse Map(IcdSearchResponse icd)
    {
        // A null input gives null. A null IcdListe instead gives an empty list, since LeIcdDTO.Map
        // yields nothing and ToList materializes that.
        if (icd == null) return null;

        return new LeIcdSearchResponse
        {
            PageInformation = icd.PageInformation,
            IcdListe = LeIcdDTO.Map(icd.IcdListe).ToList()
        };
    }
}
