/*
 * Holds a collection of Ops entries under one Id; it is null until assigned.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class OpsResponse
    {
        public string Id { get; set; }
        public ICollection<OpsDto> OpsListe { get; set; }
    }
}
