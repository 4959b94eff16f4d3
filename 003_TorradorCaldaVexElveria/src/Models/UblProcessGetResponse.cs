/*
 * Groups an Id with Ansprechpartner, Begehung, Begehungsfall and process response parts, and every
 * property is a settable reference that starts null.
 */
namespace Torrador.CaldaVex.Elveria.Models;

public class UblProcessGetResponse
{
    public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
    public BegehungResponse BegehungData { get; set; }
    public BegehungsfallResponse BegehungsfaelleData { get; set; }
    public ProcessResponse LeistungserbringerProcessData { get; set; }
    public string Id { get; set; }
}
