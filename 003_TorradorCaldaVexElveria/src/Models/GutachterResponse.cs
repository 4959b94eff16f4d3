/*
 * Holds the list of Gutachter entries under one Id; it is null until assigned.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class GutachterResponse
    {
        public IList<GutachterDto> GutachterListe { get; set; }
        public string Id { get; set; }
    }
}
