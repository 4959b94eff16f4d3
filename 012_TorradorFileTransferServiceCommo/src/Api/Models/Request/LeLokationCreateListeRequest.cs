/*
 * Holds create and update requests for a process's list of locations and converts each into its
 * CaldaVex request type. The update class inherits every property and hides Map with its own, so
 * which conversion runs depends on the static type of the reference.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class LeLokationCreateListeRequest
    {
        public string Id { get; set; }

        public string VorgangsId { get; set; }

        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public ICollection<LeLokationDTO> LokationDatenListe { get; set; }

        /// <summary>
        /// Copies the four ids and converts each location through its own Map. LokationDatenListe
        /// must not be null, because Select on null throws ArgumentNullException.
        /// </summary>
        public LokationCreateListeRequest Map()
        {
            return new LokationCreateListeRequest
            {
                Id = Id,
                VorgangsId = VorgangsId,
                MandantOrganisationId = MandantOrganisationId,
                TeilnehmerOrganisationId = TeilnehmerOrganisationId,
                LokationDatenListe = LokationDatenListe.Select(l => l.Map()).ToList()
            };
        }
    }

    public class LeLokationUpdateListeRequest : LeLokationCreateListeRequest
    {
        /// <summary>
        /// Because new hides Map rather than overriding it, calling Map through a
        /// LeLokationCreateListeRequest variable yields a LokationCreateListeRequest even for this
        /// subclass.
        /// </summary>
        public new LokationUpdateListeRequest Map()
        {
            return new LokationUpdateListeRequest
            {
                Id = Id,
                VorgangsId = VorgangsId,
                MandantOrganisationId = MandantOrganisationId,
                TeilnehmerOrganisationId = TeilnehmerOrganisationId,
                LokationDatenListe = LokationDatenListe.Select(l => l.Map()).ToList()
            };
        }
    }
}
