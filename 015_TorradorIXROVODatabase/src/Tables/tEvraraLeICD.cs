/*
 * Keeps IcdKey and IcdText pairs per organisation and process id, keyed by an int ID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeICD
    {
        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? VorgangsId { get; set; }

        /// <summary>
        /// IcdKey and IcdText have no MaxLength, unlike the three 100-character ids above them.
        /// </summary>
        public string? IcdKey { get; set; }
        public string? IcdText { get; set; }

        [Key]
        public int ID { get; set; }

        /// <summary>
        /// ObjectId allows 200 characters here, double the 100 used in tEvraraLeOPS.
        /// </summary>
        [MaxLength(200)]
        public string? ObjectId { get; set; }
    }
}
