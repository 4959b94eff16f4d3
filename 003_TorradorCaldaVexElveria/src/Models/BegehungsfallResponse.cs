/*
 * Wraps a list of Begehungsfall entries under one Id; the list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class BegehungsfallResponse
    {
        public IList<BegehungsfallDto> BegehungsfallListe { get; set; }
        public string Id { get; set; }
    }
}
