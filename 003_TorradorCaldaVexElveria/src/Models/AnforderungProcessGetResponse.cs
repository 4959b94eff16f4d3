/*
 * Bundles one process's contact, document request list and process data under a single Id; every
 * part stays null until a caller sets it.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class AnforderungProcessGetResponse
    {
        public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
        public DocumentRequestListResponse DocumentRequestData { get; set; }
        public string Id { get; set; }
        public ProcessResponse LeistungserbringerProcessData { get; set; }
    }

}
