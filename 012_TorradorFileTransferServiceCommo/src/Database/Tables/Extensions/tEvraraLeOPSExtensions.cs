/*
 * Copies a portal OPS DTO onto a tEvraraLeOPS row. It also turns stored rows into OpsDto items
 * appended to a caller's collection, for sending them back out.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeOPSExtensions
{
    /// <summary>
    /// Only five fields are written; every other column of the row keeps its value.
    /// </summary>
    public static tEvraraLeOPS Map(this tEvraraLeOPS leOPS, LeOpsDTO dto)
    {
        leOPS.MandantOrganisationId = dto.MandantOrganisationId;
        leOPS.OpsKey = dto.OpsKey;
        leOPS.VorgangsId = dto.VorgangsId;
        leOPS.OpsText = dto.OpsText;
        leOPS.ObjectId = dto.Id;

        return leOPS;
    }

    public static ICollection<OpsDto> MapListe(this ICollection<OpsDto> opsDTOs, IList<tEvraraLeOPS> leOPS)
    {
        foreach (var item in leOPS)
        {
            // Id is the row's local ID as a string, not ObjectId, so the local key is what reaches
            // the DTO.
            var opsDTO = new OpsDto
            {
                Id = item.ID.ToString(),
                OpsKey = item.OpsKey,
                VorgangsId = item.VorgangsId,
                OpsText = item.OpsText,
                MandantOrganisationId = item.MandantOrganisationId,
                TeilnehmerOrganisationId = item.TeilnehmerOrganisationId,
            };
            // Items are added after whatever the collection already holds, so calling this twice
            // on the same collection duplicates every entry.
            opsDTOs.Add(opsDTO);
        }

        return opsDTOs;
    }
}
