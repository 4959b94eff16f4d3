/*
 * Holds create and update requests for a process's list of Ops entries and converts each into its
 * CaldaVex request type. The update class reuses every inherited property and hides Map, so which
 * conversion runs depends on the static type of the reference.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class LeOpsCreateListeRequest
    {
        public string Id { get; set; }

        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }

        public ICollection<LeOpsDTO> OpsDatenListe { get; set; }

        /// <summary>
        /// Copies the ids and maps each entry with its own Map. OpsDatenListe must be non-null, or
        /// Select throws ArgumentNullException.
        /// </summary>
        public OpsCreateListeRequest Map()
        {
            return new OpsCreateListeRequest
            {
                Id = Id,
                MandantOrganisationId = MandantOrganisationId,
                TeilnehmerOrganisationId = TeilnehmerOrganisationId,
                VorgangsId = VorgangsId,
                OpsDatenListe = OpsDatenListe.Select(t => t.Map()).ToList()
            };
        }
    }

    public class LeOpsUpdateListeRequest : LeOpsCreateListeRequest
    {
        /// <summary>
        /// This is hidden with new, not overridden, so a base-typed reference to this object still
        /// produces an OpsCreateListeRequest.
        /// </summary>
        public new OpsUpdateListeRequest Map()
        {
            return new OpsUpdateListeRequest
            {
                Id = Id,
                MandantOrganisationId = MandantOrganisationId,
                TeilnehmerOrganisationId = TeilnehmerOrganisationId,
                VorgangsId = VorgangsId,
                OpsDatenListe = OpsDatenListe.Select(t => t.Map()).ToList()
            };
        }
    }
}
