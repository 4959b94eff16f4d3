/*
 * Carries the changes to one Strpruefung process: process, location, contact and Ops updates.
 * Unlike the create request, nothing is preset, so any part not assigned stays null.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class StrpruefungProcessUpdateRequest
    {
        public string Id { get; set; }
        public LeistungserbringerProcessUpdateRequest LeistungserbringerProcessUpdateData { get; set; }

        public LokationUpdateListeRequest LokationUpdateData { get; set; }

        public UpdateAnsprechpartnerRequest AnsprechpartnerUpdateData { get; set; }

        public OpsUpdateListeRequest OpsUpdateData { get; set; }
    }
}
