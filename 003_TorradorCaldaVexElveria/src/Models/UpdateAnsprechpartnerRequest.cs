/*
 * Carries new contact details for one process. It has the same eight string properties as
 * AnsprechpartnerResponse, so values map across by name, and every property starts null.
 */
namespace Torrador.CaldaVex.Elveria.Models
{
    public class UpdateAnsprechpartnerRequest
    {
        public string Id { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string MandantOrganisationId { get; set; }
        public string Name { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string Telefon { get; set; }
        public string VorgangsId { get; set; }
    }
}
