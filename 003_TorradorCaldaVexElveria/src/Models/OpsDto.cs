/*
 * Holds one Ops entry: its OpsKey and OpsText, the owning Vorgang and organisation ids, and
 * AnzStationen, Jahr and NameStationen, all stored as strings.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OpsDto
    {
        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        public string? OpsKey { get; set; }

        public string? OpsText { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// VorgangsId is the only non-nullable property. It has no initializer, so it is null until
        /// set.
        /// </summary>
        public string VorgangsId { get; set; }
        public string? AnzStationen { get; set; }
        public string? Jahr { get; set; }
        public string? NameStationen { get; set; }
    }
}
