/*
 * Pairs an Id and PagingDto page data with a collection of VdpDto items.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class VdpSearchResponse
{
    public string Id { get; set; }
    public PagingDto PageInformation { get; set; }
    public ICollection<VdpDto> VdpList { get; set; }
}
