/*
 * Holds one row per int Id with organisation and process ids and five nullable dates. None of its
 * strings has a length cap.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeInspection
    {
        [Key]
        public int Id { get; set; }

        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string? VorgangsId { get; set; }
        public DateTime? DatumDerAnkuendigung { get; set; }
        public DateTime? RueckmeldungBis { get; set; }
        /// <summary>
        /// The three Termin dates are separate columns, so a row holds at most three of them.
        /// </summary>
        public DateTime? TerminDreiDat { get; set; }
        public DateTime? TerminEinsDat { get; set; }
        public DateTime? TerminZweiDat { get; set; }

    }
}
