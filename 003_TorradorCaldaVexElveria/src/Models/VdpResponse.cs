/*
 * Plain record of one item: an optional DatumBeauftragung date, string identifiers and a list of
 * Pruefgegenstaende strings.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class VdpResponse
{
    public DateTime? DatumBeauftragung { get; set; }
    public string Id { get; set; }
    public string MandantOrganisationId { get; set; }
    /// <summary>
    /// Starts null, not empty, until assigned.
    /// </summary>
    public IList<string> Pruefgegenstaende { get; set; }
    public string PruefungOrt { get; set; }
    public string TeilnehmerOrganisationId { get; set; }
    public string VorgangsId { get; set; }
}
