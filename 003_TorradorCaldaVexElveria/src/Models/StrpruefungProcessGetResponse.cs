/*
 * Groups one Id with four separately typed parts, namely process, Lokation list, Ansprechpartner
 * and Ops responses, and each part is null until assigned.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class StrpruefungProcessGetResponse
{
    public string Id { get; set; }
    public ProcessResponse LeistungserbringerProcessData { get; set; }
    public LokationListResponse LokationData { get; set; }
    public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
    public OpsResponse OpsData { get; set; }
}
