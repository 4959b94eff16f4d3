/*
 * Groups an Id with seven response parts, and its Ansprechpartner, process and Ops parts reuse
 * types that StrpruefungProcessGetResponse also uses.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class VdpProcessGetResponse
{
    public string Id { get; set; }
    public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
    public FragenListResponse FragenData { get; set; }
    public IcdResponse IcdData { get; set; }
    public ProcessResponse LeistungserbringerProcessData { get; set; }
    public OpsResponse OpsData { get; set; }
    public VdpResponse VdpData { get; set; }
    public ZeResponse ZeData { get; set; }
}
