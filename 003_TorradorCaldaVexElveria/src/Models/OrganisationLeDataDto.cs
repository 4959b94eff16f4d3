/*
 * Describes an organisation with nullable address, contact and account fields. It also holds two
 * child lists: LeOrganisationArztDto entries and OrganisationAttributeDto entries, the latter each
 * pairing an Id with an IkNummer.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OrganisationLeDataDto
    {
        public string? HauptIkNr { get; set; }

        public string? Hausnummer { get; set; }

        public string? Iban { get; set; }

        public string? Id { get; set; }

        public string? Kuerzel { get; set; }

        public string? Land { get; set; }

        public string? Name { get; set; }

        public string? NamensZusatz { get; set; }

        public string? Ort { get; set; }

        public string? Plz { get; set; }

        public string? Postfach { get; set; }

        /// <summary>
        /// ReadOnly has three states: true, false, or null when unset.
        /// </summary>
        public bool? ReadOnly { get; set; }

        public string? StammTenantNummer { get; set; }

        public string? Status { get; set; }

        public string? Strasse { get; set; }

        public string? Telefonnummer { get; set; }

        /// <summary>
        /// Both child lists start empty, so a new instance can be iterated or added to at once.
        /// </summary>
        public IList<LeOrganisationArztDto> LeOrganisationArztListe { get; set; } = new List<LeOrganisationArztDto>();

        /// <summary>
        /// Each entry pairs an Id with an IkNummer, as shown in OrganisationAttributeDto.
        /// </summary>
        public IList<OrganisationAttributeDto> OrganisationAttribute { get; set; } = new List<OrganisationAttributeDto>();
    }
}
