/*
 * Maps inspection cases from the service model and from a database row into one transfer shape for
 * the API. The list overload is a lazy iterator that produces one item per source entry, but only
 * while the caller enumerates. The row overload builds a single item. Both pass the rejection
 * reason to LeInspectionReasonOfRejection.Map and copy every other field directly. They differ in
 * where Id comes from: the service model's Id or the row's ExtId.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
    using Torrador.IXROVO.Database.Tables;
    using System.Collections.Generic;

    public class LeBegehungsfallDTO : BaseResponse
    {
        public string Id { get; set; }

        /// <summary>
        /// Built by LeInspectionReasonOfRejection.Map from the source's rejection reason rather
        /// than copied directly.
        /// </summary>
        public LeInspectionReasonOfRejection Ablehnungsgrund { get; set; }

        public string EntlassendeFachabteilungKey { get; set; }

        /// <summary>
        /// Nullable, so a case with no answer can be told apart from true or false.
        /// </summary>
        public bool? Antwort { get; set; }

        public string EntlassendeFachabteilungName { get; set; }
        public string KasseIkNummer { get; set; }

        public string KhIkzAbrechnungsfall { get; set; }

        public string KhStandortnummer { get; set; }

        public string Kvnr { get; set; }

        public string MandantOrganisationId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }

        public string Vorgangsnummer { get; set; }

        /// <summary>
        /// As an iterator, the null check and the mapping run on first enumeration, not at call
        /// time. A null list gives an empty sequence. Enumerating twice maps every entry again into
        /// new objects.
        /// </summary>
        public static IEnumerable<LeBegehungsfallDTO> Map(IEnumerable<Torrador.CaldaVex.Elveria.Models.BegehungsfallDto> begehungsfallDtoList)
        {
            if (begehungsfallDtoList == null)
            {
                yield break;
            }

            foreach (Torrador.CaldaVex.Elveria.Models.BegehungsfallDto begehungsfallDto in begehungsfallDtoList)
            {
                yield return new LeBegehungsfallDTO()
                {
                    Ablehnungsgrund = LeInspectionReasonOfRejection.Map(begehungsfallDto.Ablehnungsgrund),
                    Antwort = begehungsfallDto.Antwort,
                    EntlassendeFachabteilungKey = begehungsfallDto.EntlassendeFachabteilungKey,
                    EntlassendeFachabteilungName = begehungsfallDto.EntlassendeFachabteilungName,
                    Id = begehungsfallDto.Id,
                    KasseIkNummer = begehungsfallDto.KasseIkNummer,
                    KhIkzAbrechnungsfall = begehungsfallDto.KhIkzAbrechnungsfall,
                    KhStandortnummer = begehungsfallDto.KhStandortnummer,
                    Kvnr = begehungsfallDto.Kvnr,
                    MandantOrganisationId = begehungsfallDto.MandantOrganisationId,
                    TeilnehmerOrganisationId = begehungsfallDto.TeilnehmerOrganisationId,
                    VorgangsId = begehungsfallDto.VorgangsId,
                    Vorgangsnummer = begehungsfallDto.Vorgangsnummer,
                };
            }
        }

        /// <summary>
        /// A null row returns null. Id is filled from the row's ExtId, not from any other key of
        /// the row.
        /// </summary>
        public static LeBegehungsfallDTO Map(tEvraraLeInspectionCase begehungsfallDto)
        {
            if (begehungsfallDto == null)
            {
                return null;
            }

            return new LeBegehungsfallDTO()
            {
                Ablehnungsgrund = LeInspectionReasonOfRejection.Map(begehungsfallDto.Ablehnungsgrund),
                Antwort = begehungsfallDto.Antwort,
                EntlassendeFachabteilungKey = begehungsfallDto.EntlassendeFachabteilungKey,
                EntlassendeFachabteilungName = begehungsfallDto.EntlassendeFachabteilungName,
                KasseIkNummer = begehungsfallDto.KasseIkNummer,
                KhIkzAbrechnungsfall = begehungsfallDto.KhIkzAbrechnungsfall,
                KhStandortnummer = begehungsfallDto.KhStandortnummer,
                Kvnr = begehungsfallDto.Kvnr,
                MandantOrganisationId = begehungsfallDto.MandantOrganisationId,
                TeilnehmerOrganisationId = begehungsfallDto.TeilnehmerOrganisationId,
                VorgangsId = begehungsfallDto.VorgangsId,
                Vorgangsnummer = begehungsfallDto.Vorgangsnummer,
                Id = begehungsfallDto.ExtId,
            };
        }
    }
}
