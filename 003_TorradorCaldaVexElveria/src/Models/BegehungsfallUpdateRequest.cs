/*
 * Holds the fields for updating one Begehungsfall in a mutable, logic-free object. Every property
 * is a nullable string except the Antwort flag.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class BegehungsfallUpdateRequest
    {
        public string? Ablehnungsgrund { get; set; }

        /// <summary>
        /// Because it is nullable, Antwort has three states: true, false, or null when unset.
        /// </summary>
        public bool? Antwort { get; set; }

        public string? EntlassendeFachabteilungKey { get; set; }

        public string? EntlassendeFachabteilungName { get; set; }

        /// <summary>
        /// Id is separate from VorgangsId, and both are optional here, so either may stay null.
        /// </summary>
        public string? Id { get; set; }

        public string? KasseIkNummer { get; set; }

        public string? KhIkzAbrechnungsfall { get; set; }

        public string? KhStandortnummer { get; set; }

        public string? Kvnr { get; set; }

        /// <summary>
        /// Mandant Organisation Id
        /// </summary>
        public string? MandantOrganisationId { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// Vorgangs Id
        /// </summary>
        public string? VorgangsId { get; set; }

        /// <summary>
        /// Interne Vorgangsnummer
        /// </summary>
        public string? Vorgangsnummer { get; set; }
    }
}
