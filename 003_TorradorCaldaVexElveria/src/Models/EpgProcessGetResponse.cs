/*
 * Bundles one Epg process's contact, document requests, questions, Vdp list and process data.
 * Nothing is preset, so any part that is not assigned stays null.
 */
namespace Torrador.CaldaVex.Elveria.Models
{
    public class EpgProcessGetResponse
    {
        public string Id { get; set; }
        public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
        public DocumentRequestListResponse DocumentRequestData { get; set; }
        public FragenListResponse FragenData { get; set; }
        public ProcessResponse LeistungserbringerProcessData { get; set; }
        public VdpListResponse VdpData { get; set; }
    }

}
