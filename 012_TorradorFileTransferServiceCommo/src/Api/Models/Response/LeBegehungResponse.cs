/*
 * Converts inspection data from two sources into one response shape with nullable dates. The
 * service model goes through the first Create, which turns its dates into local time. The database
 * row goes through the second Create, which copies the stored values as they are. Callers pick the
 * overload by source type, so the two paths can give different clock times for the same moment.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Newtonsoft.Json;
    using System;

    public class LeBegehungResponse
    {
        public DateTime? DatumDerAnkuendigung { get; set; }

        /// <summary>
        /// JsonIgnore keeps Id out of serialized JSON. The row-based Create never sets it, so it
        /// only holds a value after the service-model path.
        /// </summary>
        [JsonIgnore]
        public string Id { get; set; }

        public string MandantOrganisationId { get; set; }

        public DateTime? RueckmeldungBis { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public DateTime? TerminDreiDat { get; set; }

        public DateTime? TerminEinsDat { get; set; }

        public DateTime? TerminZweiDat { get; set; }

        public string VorgangsId { get; set; }

        /// <summary>
        /// A null response returns null. Two dates are converted without a null check; the other
        /// three go through ?. so null stays null. ToLocalTime treats an Unspecified kind as UTC,
        /// so 10:00 UTC becomes 12:00 on a host at UTC+2.
        /// </summary>
        public static LeBegehungResponse Create(Torrador.CaldaVex.Elveria.Models.BegehungResponse response)
        {
            if (response == null)
            {
                return null;
            }

            return new LeBegehungResponse()
            {
                DatumDerAnkuendigung = response.DatumDerAnkuendigung.ToLocalTime(),
                Id = response.Id,
                MandantOrganisationId = response.MandantOrganisationId,
                RueckmeldungBis = response.RueckmeldungBis?.ToLocalTime(),
                TeilnehmerOrganisationId = response.TeilnehmerOrganisationId,
                TerminDreiDat = response.TerminDreiDat?.ToLocalTime(),
                TerminEinsDat = response.TerminEinsDat.ToLocalTime(),
                TerminZweiDat = response.TerminZweiDat?.ToLocalTime(),
                VorgangsId = response.VorgangsId,
            };
        }

        /// <summary>
        /// Copies values without time-zone conversion and leaves Id unset.
        /// </summary>
        public static LeBegehungResponse Create(Torrador.IXROVO.Database.Tables.tEvraraLeInspection response)
        {
            return new LeBegehungResponse()
            {
                DatumDerAnkuendigung = response.DatumDerAnkuendigung,
                MandantOrganisationId = response.MandantOrganisationId,
                RueckmeldungBis = response.RueckmeldungBis,
                TeilnehmerOrganisationId = response.TeilnehmerOrganisationId,
                TerminDreiDat = response.TerminDreiDat,
                TerminEinsDat = response.TerminEinsDat,
                TerminZweiDat = response.TerminZweiDat,
                VorgangsId = response.VorgangsId,
            };
        }
    }
}
