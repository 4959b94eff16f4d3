/*
 * Wraps an OpsSearchResponse as an LeOpsResponse with its paging data and converted OPS list.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeOpsResponse : BaseResponse{
    public string Id { get; set; }
    public ICollection<LeOpsDTO> OpsListe { get; set; }
    public PagingDto PageInformation { get; set; }

    public static LeOpsResponse Map(OpsSearchResponse ops)
    {
        // A null input gives null, and a null OpsListe gives an empty list; Id is not set here.
        if (ops == null) return null;

        return new LeOpsResponse
        {
            PageInformation = ops.PageInformation,
            OpsListe = LeOpsDTO.Map(ops.OpsListe).ToList()
        };
    }
}
