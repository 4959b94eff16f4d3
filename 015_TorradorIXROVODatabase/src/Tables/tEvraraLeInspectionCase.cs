/*
 * Holds one case row per int Id. It has a non-null ExtId, organisation and process ids capped at
 * 100 characters, and nullable Antwort, Ablehnungsgrund and modification fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeInspectionCase
    {
        public string? Ablehnungsgrund { get; set; }

        /// <summary>
        /// Antwort is a nullable bool, so it can be true, false or unset.
        /// </summary>
        public bool? Antwort { get; set; }

        public string? EntlassendeFachabteilungKey { get; set; }

        public string? EntlassendeFachabteilungName { get; set; }

        /// <summary>
        /// ExtId starts as an empty string, so an unset ExtId reads as empty rather than null. It
        /// takes up to 200 characters.
        /// </summary>
        [MaxLength(200)]
        public string ExtId { get; set; } = string.Empty;

        [Key]
        public int Id { get; set; }

        public string? KasseIkNummer { get; set; }

        public string? KhIkzAbrechnungsfall { get; set; }

        public string? KhStandortnummer { get; set; }

        public string? Kvnr { get; set; }

        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? VorgangsId { get; set; }

        public string? Vorgangsnummer { get; set; }

        public bool? IsModified { get; set; }
        public int? ModifiedBy { get; set; }
    }
}
