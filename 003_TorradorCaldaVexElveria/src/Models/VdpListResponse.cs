/*
 * Wraps a collection of VdpDto items together with an Id.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class VdpListResponse
{
    public string Id { get; set; }
    public ICollection<VdpDto> VdpData { get; set; }
}
