/*
 * Holds one contact's email, fax, name and phone as plain strings, together with the process and
 * organisation ids it belongs to. Every property starts null.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class AnsprechpartnerResponse
    {
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string Name { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string Telefon { get; set; }
        public string VorgangsId { get; set; }
    }
}
