/*
 * Defines a list request for OpsDto entries and an update variant that inherits every member
 * unchanged, so both have the same shape.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OpsCreateListeRequest
    {
        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public ICollection<OpsDto> OpsDatenListe { get; set; } = new List<OpsDto>();
    }

    public class OpsUpdateListeRequest : OpsCreateListeRequest
    {
    }
}
