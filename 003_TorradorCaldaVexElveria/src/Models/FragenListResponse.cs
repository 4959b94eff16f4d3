/*
 * Holds a collection of questions under one Id; it is null until assigned.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class FragenListResponse
    {
        public ICollection<FrageDto> FragenListe { get; set; }
        public string Id { get; set; }
    }
}
