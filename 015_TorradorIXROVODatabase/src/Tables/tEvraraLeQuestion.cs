/*
 * Stores one question row per int Id, with organisation and process ids capped at 100 characters
 * and uncapped text fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeQuestion
    {
        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? VorgangsId { get; set; }

        /// <summary>
        /// The six text fields Antwort, Ergebnis, Erlaeuterung, FrageStellung, FrageText and
        /// Herkunft carry no MaxLength.
        /// </summary>
        public string? Antwort { get; set; }
        public string? Ergebnis { get; set; }
        public string? Erlaeuterung { get; set; }
        public string? FrageStellung { get; set; }
        public string? FrageText { get; set; }
        public string? Herkunft { get; set; }

        [Key]
        public int Id { get; set; }

        /// <summary>
        /// ObjectId capped at 200 characters, matching tEvraraLeICD.
        /// </summary>
        [MaxLength(200)]
        public string? ObjectId { get; set; }
    }
}
