/*
 * Pairs an Id with an IkNummer. Both are non-nullable but start as null.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OrganisationAttributeDto
    {
        public string Id { get; set; }
        public string IkNummer { get; set; }
    }
}
