/*
 * Fills an existing tEvraraLeVdp row in place from a LeVdpResponse and returns it, or returns null
 * when the response is null.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;
using System;
using System.Linq;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions
{
    public static class tEvraraLeVdpExtensions
    {
        public static tEvraraLeVdp Map(this tEvraraLeVdp tEvraraLeVdp, LeVdpResponse dto)
        {
            if (dto == null)
                return null;

            tEvraraLeVdp.MandantOrganisationId = dto.MandantOrganisationId;
            // DateTime drops the offset and keeps the clock time as given, so 10:00 +02:00 is
            // stored as 10:00.
            tEvraraLeVdp.DatumBeauftragung = dto.DatumBeauftragung?.DateTime;
            tEvraraLeVdp.VorgangsId = dto.VorgangsId;
            // Pruefgegenstaende is flattened into one semicolon-separated string: ["A", "B"] gives
            // "A;B" and an empty list gives an empty string. A null list makes string.Join throw.
            tEvraraLeVdp.Pruefgegenstaende = string.Join(";", dto.Pruefgegenstaende);
            tEvraraLeVdp.PruefungOrt = dto.PruefungOrt;
            tEvraraLeVdp.TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId;
            tEvraraLeVdp.ObjectId = dto.Id;

            return tEvraraLeVdp;
        }
    }  
}
