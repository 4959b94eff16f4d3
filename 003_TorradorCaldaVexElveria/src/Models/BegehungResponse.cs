/*
 * Describes one announced Begehung with up to three appointment dates and a reply deadline, linked
 * to a process and its organisations.
 */
using System;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class BegehungResponse
    {
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// TerminEinsDat behaves the same way.
        /// </summary>
        public DateTime DatumDerAnkuendigung { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public DateTime? RueckmeldungBis { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public DateTime? TerminDreiDat { get; set; }
        public DateTime TerminEinsDat { get; set; }
        public DateTime? TerminZweiDat { get; set; }
        public string VorgangsId { get; set; }

    }
}
