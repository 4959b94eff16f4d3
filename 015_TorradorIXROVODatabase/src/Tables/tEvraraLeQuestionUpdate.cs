/*
 * Holds one updatable record keyed by Id. It groups three parallel appointment slots (Eins, Zwei,
 * Drei), and each slot has a date, an answer date, a reason text and a nullable result.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeQuestionUpdate
    {
        public string Ablehnungsgrund { get; set; }

        public string AntwortTerminDreiBegruendung { get; set; }

        public DateTime? AntwortTerminDreiDat { get; set; }

        public string AntwortTerminEinsBegruendung { get; set; }

        public DateTime? AntwortTerminEinsDat { get; set; }

        public string AntwortTerminZweiBegruendung { get; set; }

        public DateTime? AntwortTerminZweiDat { get; set; }

        public bool? ErgebnisTerminDrei { get; set; }

        public bool? ErgebnisTerminEins { get; set; }

        public bool? ErgebnisTerminZwei { get; set; }

        [Key]
        public int Id { get; set; }

        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public DateTime? TerminDreiDat { get; set; }

        public DateTime? TerminEinsDat { get; set; }

        public DateTime? TerminZweiDat { get; set; }

        public string VorgangsId { get; set; }

        /// <summary>
        /// This is nullable, so a row can leave the modified state unset instead of forcing it to
        /// false.
        /// </summary>
        public bool? IsModified { get; set; }

        /// <summary>
        /// This defaults to an empty string, so a new instance never starts with null, and
        /// MaxLength(200) caps its stored length.
        /// </summary>
        [MaxLength(200)]
        public string ExtId { get; set; } = string.Empty;
    }
}
