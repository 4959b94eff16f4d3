/*
 * Stores OpsKey and OpsText rows per organisation and process id, keyed by an int ID, with the
 * short strings AnzStationen and Jahr.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeOPS
    {
        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? VorgangsId { get; set; }

        [MaxLength(100)]
        public string? OpsKey { get; set; }

        [MaxLength(256)]
        public string? OpsText { get; set; }

        [MaxLength(8)]
        public string? AnzStationen { get; set; }

        /// <summary>
        /// Jahr takes four characters, so a four-digit value fits exactly and a fifth character is
        /// over the cap. AnzStationen is likewise held as text of up to 8 characters.
        /// </summary>
        [MaxLength(4)]
        public string? Jahr { get; set; }

        [MaxLength(256)]
        public string? NameStationen { get; set; }

        [Key]
        public int ID { get; set; }

        /// <summary>
        /// ObjectId defaults to an empty string, so it reads as empty rather than null when unset.
        /// </summary>
        [MaxLength(100)]
        public string ObjectId { get; set; } = string.Empty;
    }
}
