/*
 * Bundles an Id with three create parts and converts them into a StrpruefungProcessCreateRequest
 * by calling each part's own Map. Only LokationCreateData is null-checked, so a missing location
 * list gives a null LokationCreateData. The other two parts have Map called on them directly.
 */
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class LeStrpruefungProcessCreateRequest
    {
        public string Id { get; set; }

        public LeProcessCreateRequest LeistungserbringerProcessCreateData { get; set; }

        public LeLokationCreateListeRequest LokationCreateData { get; set; }

        public LeOpsCreateListeRequest OpsCreateData { get; set; }

        public StrpruefungProcessCreateRequest Map()
        {
            return new StrpruefungProcessCreateRequest()
            {
                Id = Id,
                LeistungserbringerProcessCreateData = LeistungserbringerProcessCreateData.Map(),
                LokationCreateData = LokationCreateData?.Map(),
                OpsCreateData = OpsCreateData.Map()
            };
        }
    }
}
