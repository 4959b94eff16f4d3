/*
 * Holds one record keyed by the integer Id, with MandantOrganisationId, TeilnehmerOrganisationId,
 * VorgangsId, name fields and an ObjectId, none with a declared length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeValuator
    {
        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }

        public string Nachname { get; set; }

        public string Vorname { get; set; }

        [Key]
        public int Id { get; set; }

        public string ObjectId { get; set; }
    }
}
