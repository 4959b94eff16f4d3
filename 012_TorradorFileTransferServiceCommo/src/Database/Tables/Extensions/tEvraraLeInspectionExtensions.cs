/*
 * Copies the announcement date, the ids, the reply deadline and the three appointment dates from a
 * portal inspection response onto a tEvraraLeInspection row in place.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeInspectionExtensions
{
    public static tEvraraLeInspection Map(this tEvraraLeInspection inspection, LeBegehungResponse? response)
    {
        // A null response leaves the row untouched and still returns it, so calls can be chained
        // without a check.
        if (response is null)
        {
            return inspection;
        }

        inspection.DatumDerAnkuendigung = response.DatumDerAnkuendigung;
        inspection.VorgangsId = response.VorgangsId;
        inspection.MandantOrganisationId = response.MandantOrganisationId;
        inspection.RueckmeldungBis = response.RueckmeldungBis;
        inspection.TeilnehmerOrganisationId = response.TeilnehmerOrganisationId;
        inspection.TerminDreiDat = response.TerminDreiDat;
        inspection.TerminEinsDat = response.TerminEinsDat;
        inspection.TerminZweiDat = response.TerminZweiDat;

        return inspection;
    }
}
