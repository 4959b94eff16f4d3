/*
 * Defines a list request for Lokation entries and an update variant that inherits every member
 * unchanged. Both types therefore serialize with the same shape.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class LokationCreateListeRequest
    {
        public string? Id { get; set; }

        /// <summary>
        /// VorgangsId is non-nullable but has no initializer, so it is null until set.
        /// </summary>
        public string VorgangsId { get; set; }
        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public ICollection<LokationDTO> LokationDatenListe { get; set; } = new List<LokationDTO>();
    }

    public class LokationUpdateListeRequest : LokationCreateListeRequest
    {
    }
}
