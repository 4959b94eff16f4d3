/*
 * Holds a collection of LokationDTO entries under one Id; it is null until assigned.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class LokationListResponse
    {
        public string Id { get; set; }
        public ICollection<LokationDTO> LokationListe { get; set; }
    }
}
