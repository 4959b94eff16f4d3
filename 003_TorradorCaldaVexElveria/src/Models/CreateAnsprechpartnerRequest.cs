/*
 * Describes a new Ansprechpartner. Name and VorgangsId carry the Required attribute, so validation
 * that honours DataAnnotations rejects them when null or empty.
 */
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class CreateAnsprechpartnerRequest
    {
        public string? Email { get; set; }

        public string? Fax { get; set; }

        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        [Required]
        public string Name { get; set; } = string.Empty;

        public string? Telefon { get; set; }

        [Required]
        public string VorgangsId { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }
    }
}
