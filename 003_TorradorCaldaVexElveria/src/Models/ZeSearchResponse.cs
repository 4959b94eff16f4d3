/*
 * Like ZeResponse, but adds PagingDto page data and types ZeListe as an IList.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class ZeSearchResponse
{
    public string Id { get; set; }
    public PagingDto PageInformation { get; set; }
    public IList<ZeDto> ZeListe { get; set; }
}
