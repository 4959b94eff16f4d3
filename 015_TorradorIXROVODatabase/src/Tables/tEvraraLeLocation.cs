/*
 * Holds one row per int Id that links organisation, process and object ids to Name, Strasse,
 * Hausnummer, Plz, Ort, Land and Type strings. None of these strings has a length cap.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeLocation
    {
        [Key]
        public int Id { get; set; }

        public string? MandantOrganisationId { get; set; }
        public string? TeilnehmerOrganisationId { get; set; }
        public string? VorgangsId { get; set; }
        public string? ObjectId { get; set; }
        public string? AttributeValue { get; set; }
        public string? Hausnummer { get; set; }
        /// <summary>
        /// Korrespondenz is a nullable bool, so a row may set it true or false or leave it unset.
        /// </summary>
        public bool? Korrespondenz { get; set; }
        public string? Land { get; set; }
        public string? Name { get; set; }
        public string? Ort { get; set; }
        public string? Plz { get; set; }
        public string? Strasse { get; set; }
        public string? Type { get; set; }
    }
}
