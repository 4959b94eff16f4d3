/*
 * Carries the answer to up to three proposed appointments, each grouped by its Eins, Zwei or Drei
 * suffix. Each group holds a proposed date, an answer date, a nullable result and a reason text,
 * plus one Ablehnungsgrund, all tied to a process and its organisations.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public partial class AntwortResponse
    {
        public string Ablehnungsgrund { get; set; }
        public string AntwortTerminDreiBegruendung { get; set; }
        public DateTime? AntwortTerminDreiDat { get; set; }
        public string AntwortTerminEinsBegruendung { get; set; }
        public DateTime? AntwortTerminEinsDat { get; set; }
        public string AntwortTerminZweiBegruendung { get; set; }
        public DateTime? AntwortTerminZweiDat { get; set; }
        /// <summary>
        /// Nullable bools have three states, so code that reads a result must keep null (nothing
        /// given) apart from false.
        /// </summary>
        public bool? ErgebnisTerminDrei { get; set; }
        public bool? ErgebnisTerminEins { get; set; }
        public bool? ErgebnisTerminZwei { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public DateTime? TerminDreiDat { get; set; }
        public DateTime? TerminEinsDat { get; set; }
        public DateTime? TerminZweiDat { get; set; }
        public string VorgangsId { get; set; }
    }
}
