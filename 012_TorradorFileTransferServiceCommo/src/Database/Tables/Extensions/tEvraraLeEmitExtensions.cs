/*
 * Copies an EMIT response's fields onto an existing row, stores the response Id as ObjectId, and
 * returns that row.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeEmitExtensions
{
    public static tEvraraLeEmit Map(this tEvraraLeEmit leEmit, LeEmitResponse dto)
    {
        // A null response returns the row unchanged, whereas the contact-person mapping returns
        // null in that case.
        if (dto == null)
        {
            return leEmit;
        }

        leEmit.MandantOrganisationId = dto.MandantOrganisationId;
        leEmit.Beurteilung = dto.Beurteilung;
        leEmit.VorgangsId = dto.VorgangsId;
        leEmit.DatumEmit = dto.DatumEmit;
        leEmit.ObjectId = dto.Id;
        leEmit.DatumPruefung = dto.DatumPruefung;
        leEmit.PruefungOrt = dto.PruefungOrt;
        leEmit.TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId;
        leEmit.Sachverhalt = dto.Sachverhalt;
        return leEmit;
    }
}
