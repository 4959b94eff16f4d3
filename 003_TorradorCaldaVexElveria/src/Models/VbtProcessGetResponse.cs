/*
 * Has the same shape as UblProcessGetResponse plus an AntwortResponse part: an Id with five
 * response parts, each a settable reference that starts null.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class VbtProcessGetResponse
{
    public string Id { get; set; }
    public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
    public AntwortResponse AntwortData { get; set; }
    public BegehungResponse BegehungData { get; set; }
    public BegehungsfallResponse BegehungsfaelleData { get; set; }
    public ProcessResponse LeistungserbringerProcessData { get; set; }
}
