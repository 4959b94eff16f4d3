/*
 * Holds the fields for updating an Antwort. It is a mutable property bag with no logic, and every
 * property except VorgangsId is nullable. The Termin fields come in three parallel sets, Eins,
 * Zwei and Drei. Each set has a TerminDat, an AntwortTerminDat, a Begruendung and an Ergebnis
 * flag.
 */
using System;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class AntwortUpdateRequest
    {
        public string? Ablehnungsgrund { get; set; }

        public string? AntwortTerminDreiBegruendung { get; set; }

        public DateTimeOffset? AntwortTerminDreiDat { get; set; }

        public string? AntwortTerminEinsBegruendung { get; set; }

        public DateTimeOffset? AntwortTerminEinsDat { get; set; }

        public string? AntwortTerminZweiBegruendung { get; set; }

        public DateTimeOffset? AntwortTerminZweiDat { get; set; }

        public bool? ErgebnisTerminDrei { get; set; }

        public bool? ErgebnisTerminEins { get; set; }

        public bool? ErgebnisTerminZwei { get; set; }

        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        public DateTimeOffset? TerminDreiDat { get; set; }

        public DateTimeOffset? TerminEinsDat { get; set; }

        public DateTimeOffset? TerminZweiDat { get; set; }

        /// <summary>
        /// VorgangsId is non-nullable but has no initializer, so it holds null until a caller sets
        /// it.
        /// </summary>
        public string VorgangsId { get; set; }
    }
}
