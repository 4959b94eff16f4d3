/*
 * Converts OPS entries between OpsDto and LeOpsDTO in both directions, and builds LeOpsDTO items
 * from stored tEvraraLeOPS rows.
 */
using System.Collections.Generic;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeOpsDTO: BaseResponse
{
    public string Id { get; set; }
    public string OpsKey { get; set; }
    public string OpsText { get; set; }
    public string MandantOrganisationId { get; set; }
    public string TeilnehmerOrganisationId { get; set; }
    public string VorgangsId { get; set; }

    /// <summary>
    /// Copies all six fields into a new OpsDto, the reverse of the sequence Map below.
    /// </summary>
    public OpsDto Map()
    {
        return new OpsDto
        {
            Id = Id,
            OpsKey = OpsKey,
            OpsText = OpsText,
            MandantOrganisationId = MandantOrganisationId,
            TeilnehmerOrganisationId = TeilnehmerOrganisationId,
            VorgangsId = VorgangsId
        };
    }

    /// <summary>
    /// Lazy iterator: a null source yields an empty sequence, and the source is read only when the
    /// result is enumerated.
    /// </summary>
    public static IEnumerable<LeOpsDTO> Map(IEnumerable<OpsDto> opsListe)
    {
        if (opsListe == null) yield break;

        foreach (var d in opsListe)
            yield return new LeOpsDTO
            {
                Id = d.Id,
                OpsKey = d.OpsKey,
                OpsText = d.OpsText,
                MandantOrganisationId = d.MandantOrganisationId,
                TeilnehmerOrganisationId = d.TeilnehmerOrganisationId,
                VorgangsId = d.VorgangsId
            };
    }

    /// <summary>
    /// The row's Id is not copied, so Id stays null; ops must not be null, since its members are
    /// read without a check.
    /// </summary>
    public static LeOpsDTO Map(tEvraraLeOPS ops)
    {
        return new LeOpsDTO
        {
            OpsKey = ops.OpsKey,
            VorgangsId = ops.VorgangsId,
            OpsText = ops.OpsText,
            MandantOrganisationId = ops.MandantOrganisationId,
            TeilnehmerOrganisationId = ops.TeilnehmerOrganisationId
        };
    }
}
