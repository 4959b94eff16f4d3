/*
 * Carries an Id and a list of LeLokationDTO items without deriving from BaseResponse.
 */
using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeLokationListResponse{
    public string Id { get; set; }
    public ICollection<LeLokationDTO> LokationListe { get; set; }
}
