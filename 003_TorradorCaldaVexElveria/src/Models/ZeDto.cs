/*
 * Holds one Ze entry, ZeKey and ZeText, with its Vorgang and organisation ids. Only VorgangsId is
 * non-nullable, and it still starts as null.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class ZeDto
    {
        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }
        public string? ZeKey { get; set; }
        public string? ZeText { get; set; }
    }
}
