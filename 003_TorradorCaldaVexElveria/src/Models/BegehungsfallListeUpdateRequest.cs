/*
 * Groups a list of BegehungsfallDatenDTO entries with the Vorgang and organisation ids they belong
 * to, in a mutable object without logic.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class BegehungsfallListeUpdateRequest
    {
        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        public string? VorgangsId { get; set; }

        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public IList<BegehungsfallDatenDTO> BegehungsfallDatenListe { get; set; } = new List<BegehungsfallDatenDTO>();
    }
}
