/*
 * Collects what is needed to create one Strpruefung process: process data, locations, Ops entries
 * and a contact.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class StrpruefungProcessCreateRequest
    {
        public string Id { get; set; }
        public ProcessCreateRequest LeistungserbringerProcessCreateData { get; set; }

        /// <summary>
        /// The location, Ops and contact parts start as empty request objects and so are non-null
        /// by default. The process create data and the Id stay null until set.
        /// </summary>
        public LokationCreateListeRequest LokationCreateData { get; set; } = new LokationCreateListeRequest();

        public OpsCreateListeRequest OpsCreateData { get; set; } = new OpsCreateListeRequest();

        public CreateAnsprechpartnerRequest AnsprechpartnerCreateData { get; set; } = new CreateAnsprechpartnerRequest();
    }
}
