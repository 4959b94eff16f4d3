/*
 * Holds Vdp data for one Vorgang: a DatumBeauftragung date, a PruefungOrt, the organisation ids
 * and a nullable collection of Pruefgegenstaende strings.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class VdpDto
    {
        public DateTime? DatumBeauftragung { get; set; }

        public string? Id { get; set; }

        public string? MandantOrganisationId { get; set; }

        public ICollection<string>? Pruefgegenstaende { get; set; }

        public string? PruefungOrt { get; set; }

        public string? TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// VorgangsId is non-nullable but has no initializer, so it is null until set.
        /// </summary>
        public string VorgangsId { get; set; }
    }
}
