/*
 * Holds the Beurteilung, Sachverhalt and check location of one Emit record, linked to its process
 * and organisations.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class EmitResponse
    {
        public string Beurteilung { get; set; }
        /// <summary>
        /// Not nullable, so an unset DatumEmit reads as DateTime.MinValue, whereas DatumPruefung
        /// can be null.
        /// </summary>
        public DateTime DatumEmit { get; set; }
        public DateTime? DatumPruefung { get; set; }
        public string Id { get; set; }
        public string MandantOrganisationId { get; set; }
        public string PruefungOrt { get; set; }
        public string Sachverhalt { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
    }
}
