/*
 * Stores one row per int ID. Its organisation and process ids are capped at 100 characters, and it
 * has two nullable dates and free-text fields without a cap.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeEmit
    {
        [Key]
        public int ID { get; set; }

        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? VorgangsId { get; set; }

        public string? Beurteilung { get; set; }
        public DateTime? DatumEmit { get; set; }
        public DateTime? DatumPruefung { get; set; }
        public string? PruefungOrt { get; set; }
        public string? Sachverhalt { get; set; }
        /// <summary>
        /// ObjectId has no MaxLength, unlike the three 100-character ids above it.
        /// </summary>
        public string? ObjectId { get; set; }
    }
}
