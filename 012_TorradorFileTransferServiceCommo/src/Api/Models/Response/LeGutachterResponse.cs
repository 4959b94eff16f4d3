/*
 * Carries an Id and a collection of GutachterDto items, adding no logic beyond BaseResponse.
 */
using System.Collections.Generic;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeGutachterResponse : BaseResponse{
    public string Id { get; set; }
    public ICollection<GutachterDto> GutachterListe { get; set; }
}
