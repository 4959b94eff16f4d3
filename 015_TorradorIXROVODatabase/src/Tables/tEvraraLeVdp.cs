/*
 * Holds one record keyed by ID. The three identifying strings are capped at 100 characters, while
 * Pruefgegenstaende, PruefungOrt and ObjectId have no declared limit and DatumBeauftragung may be
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeVdp
    {
        [MaxLength(100)]
        public string MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string VorgangsId { get; set; }

        public string Pruefgegenstaende { get; set; }

        public string PruefungOrt { get; set; }

        public DateTime? DatumBeauftragung { get; set; }

        [Key]
        public int ID { get; set; }

        public string ObjectId { get; set; }
    }
}
