/*
 * Stores close events keyed by a required EventId string of up to 450 characters, with nullable
 * process, organisation, message and AbschlussAm fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The tEvraraLEProcessCloseEvent Table
    /// </summary>
    public class tEvraraLeProcessCloseEvent
    {
        /// <summary>
        /// The key is a string that every initializer must set, not an int.
        /// </summary>
        [Key]
        [MaxLength(450)]
        public required string EventId { get; set; }

        public string? VorgangsId { get; set; }
        public DateTime? UpdateDat { get; set; }
        public string? OrganisationId { get; set; }
        public string? MandantIk { get; set; }
        public string? HauptAttributWert { get; set; }
        public string? Message { get; set; }

        [MaxLength(7)]
        public DateTime? AbschlussAm { get; set; }
    }
}
