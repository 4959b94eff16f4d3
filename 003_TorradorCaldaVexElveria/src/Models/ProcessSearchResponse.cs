/*
 * Pairs an Id and PagingDto page data with a list of ProcessResponse entries.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class ProcessSearchResponse
{
    public string Id { get; set; }
    public PagingDto PageInformation { get; set; }
    public IList<ProcessResponse> VorgangsListe { get; set; }
}
