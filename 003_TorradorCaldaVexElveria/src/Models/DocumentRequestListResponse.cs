/*
 * Holds the document requests of one response under an Id; the collection starts null.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class DocumentRequestListResponse
    {
        public string Id { get; set; }

        public ICollection<DocumentRequestDto> DocumentRequestListe { get; set; }
    }
}
