/*
 * Converts Ze entries into LeZeDTO responses that carry key, text, and the organisation and
 * process ids. The entries come either as a CaldaVex ZeDto sequence or as a single
 * tEvraraLeAdditionalCharges row.
 */
using System.Collections.Generic;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeZeDTO : BaseResponse
    {
        public string Id { get; set; }

        public string ZeKey { get; set; }

        public string ZeText { get; set; }

        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }

        /// <summary>
        /// A deferred iterator: nothing, including the null check, runs until the result is
        /// enumerated. A null input then yields an empty sequence, and each item yields one new DTO
        /// in input order.
        /// </summary>
        public static IEnumerable<LeZeDTO> Map(IEnumerable<ZeDto> zeListe)
        {
            if (zeListe == null)
            {
                yield break;
            }

            foreach (var zeListeItem in zeListe)
            {
                yield return new LeZeDTO
                {
                    Id = zeListeItem.Id,
                    ZeKey = zeListeItem.ZeKey,
                    ZeText = zeListeItem.ZeText,
                    MandantOrganisationId = zeListeItem.MandantOrganisationId,
                    TeilnehmerOrganisationId = zeListeItem.TeilnehmerOrganisationId,
                    VorgangsId = zeListeItem.VorgangsId
                };
            }
        }

        /// <summary>
        /// Unlike the sequence overload, this does not copy Id and has no null check, so the row
        /// must be non-null.
        /// </summary>
        public static LeZeDTO Map(tEvraraLeAdditionalCharges additionalCharge)
        {
            return new LeZeDTO
            {
                ZeKey = additionalCharge.ZeKey,
                VorgangsId = additionalCharge.VorgangsId,
                ZeText = additionalCharge.ZeText,
                MandantOrganisationId = additionalCharge.MandantOrganisationId,
                TeilnehmerOrganisationId = additionalCharge.TeilnehmerOrganisationId
            };
        }
    }
}
