/*
 * Records one event response per int Id. It holds event, context, login, principal and reference
 * strings capped at 100 characters, two nullable flags each paired with an int, and an event date.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeEventDataResponse
    {
        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? EventId { get; set; }

        [MaxLength(100)]
        public string? Context { get; set; }

        [MaxLength(100)]
        public string? Loginname { get; set; }

        [MaxLength(100)]
        public string? PrincipalId { get; set; }

        [MaxLength(100)]
        public string? ReferenceId { get; set; }

        /// <summary>
        /// Viewed and Accepted are nullable, so each has three states. The type does not tie
        /// ViewedBy and AcceptedBy to these flags.
        /// </summary>
        public bool? Viewed { get; set; }
        public int? ViewedBy { get; set; }
        public bool? Accepted { get; set; }
        public int? AcceptedBy { get; set; }
        public DateTime? EventDat { get; set; }

        [Key]
        public int Id { get; set; }
    }
}
