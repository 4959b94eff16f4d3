/*
 * Bundles an Id with three parts and converts them into a StrpruefungProcessUpdateRequest through
 * each part's Map. The properties keep Create in their names but feed the Update fields. Only
 * LokationCreateData is null-checked before its Map is called.
 */
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class LeStrpruefungProcessUpdateRequest
    {
        public string Id { get; set; }

        public LeProcessUpdateRequest LeistungserbringerProcessCreateData { get; set; }

        public LeLokationUpdateListeRequest LokationCreateData { get; set; }

        public LeOpsUpdateListeRequest OpsCreateData { get; set; }

        public StrpruefungProcessUpdateRequest Map()
        {
            return new StrpruefungProcessUpdateRequest()
            {
                Id = Id,
                LeistungserbringerProcessUpdateData = LeistungserbringerProcessCreateData.Map(),
                LokationUpdateData = LokationCreateData?.Map(),
                OpsUpdateData = OpsCreateData.Map()
            };
        }
    }
}
