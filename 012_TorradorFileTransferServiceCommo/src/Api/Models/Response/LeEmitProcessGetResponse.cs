/*
 * Bundles the data of one expert-report process: contact, report, questions and expert parts as
 * service-model objects, plus an Id. Its Map turns a report into LeEmitResponse, not into this
 * class, and uses the same place-code rule as LeEmitResponse.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.CaldaVex.Elveria.Models;

    public class LeEmitProcessGetResponse : BaseResponse
    {
        public AnsprechpartnerResponse AnsprechpartnerData { get; set; }

        public EmitResponse EmitData { get; set; }

        public FragenListResponse FragenData { get; set; }

        public GutachterResponse GutachterData { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// Codes 0, 1 and 2 map to the labels shown. Null or any other value, such as "3", gives an
        /// empty string. Digits have no case, so the ignore-case comparison makes no difference
        /// here.
        /// </summary>
        private static string MapPruefungsort(string pruefungsOrt)
        {
            if (pruefungsOrt == null)
            {
                return string.Empty;
            }

            if (pruefungsOrt.Equals("0", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return "Offen";
            }

            if (pruefungsOrt.Equals("1", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return "MD";
            }

            if (pruefungsOrt.Equals("2", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return "Krankenhaus";
            }

            return string.Empty;
        }

        /// <summary>
        /// DatumEmit is always converted to local time; DatumPruefung only when present.
        /// </summary>
        public static LeEmitResponse Map(EmitResponse emit)
        {
            if (emit == null)
            {
                return null;
            }

            return new LeEmitResponse
            {
                Beurteilung = emit.Beurteilung,
                DatumEmit = emit.DatumEmit.ToLocalTime(),
                DatumPruefung = emit.DatumPruefung?.ToLocalTime(),
                Id = emit.Id,
                MandantOrganisationId = emit.MandantOrganisationId,
                PruefungOrt = MapPruefungsort(emit.PruefungOrt),
                Sachverhalt = emit.Sachverhalt,
                TeilnehmerOrganisationId = emit.TeilnehmerOrganisationId,
                VorgangsId = emit.VorgangsId
            };
        }
    }
}
