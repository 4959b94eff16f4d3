/*
 * Wraps a collection of ZeDto items together with an Id, without paging data.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class ZeResponse
{
    public string Id { get; set; }
    public ICollection<ZeDto> ZeListe { get; set; }
}
