/*
 * Holds a collection of Icd entries under one Id; it is null until assigned.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class IcdResponse
    {
        public string Id { get; set; }
        public ICollection<IcdDto> IcdListe { get; set; }
    }
}
