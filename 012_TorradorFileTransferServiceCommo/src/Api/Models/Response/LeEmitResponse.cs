/*
 * Represents an expert report with its assessment, facts, dates, place of inspection and owning
 * ids. From the service model, dates become local time and the numeric place code becomes a label.
 * From a database row, values are copied as they stand. Both Map overloads return null for null
 * input.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.IXROVO.Database.Tables;
    using Torrador.CaldaVex.Elveria.Models;
    using System;

    public class LeEmitResponse : BaseResponse
    {
        public string Beurteilung { get; set; }

        public DateTime? DatumEmit { get; set; }

        public DateTime? DatumPruefung { get; set; }

        public string Id { get; set; }

        public string MandantOrganisationId { get; set; }

        /// <summary>
        /// After the service-model Map this holds a label such as "MD" or an empty string. The
        /// row-based Map copies the stored text instead.
        /// </summary>
        public string PruefungOrt { get; set; }

        public string Sachverhalt { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }

        /// <summary>
        /// The comparison is exact apart from case, with no trimming. "1" gives "MD", while " 1" or
        /// "01" fall through to an empty string, and null also gives an empty string.
        /// </summary>
        private static string MapPruefungsort(string pruefungsOrt)
        {
            if (pruefungsOrt == null)
            {
                return string.Empty;
            }

            if (pruefungsOrt.Equals("0", System.StringComparison.OrdinalIgnoreCase))
            {
                return "Offen";
            }

            if (pruefungsOrt.Equals("1", System.StringComparison.OrdinalIgnoreCase))
            {
                return "MD";
            }

            if (pruefungsOrt.Equals("2", System.StringComparison.OrdinalIgnoreCase))
            {
                return "Krankenhaus";
            }

            return string.Empty;
        }

        /// <summary>
        /// DatumEmit is converted without a null check; DatumPruefung stays null when absent.
        /// ToLocalTime treats a value of Unspecified kind as UTC, so 08:00 UTC becomes 10:00 on a
        /// host at UTC+2.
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

        /// <summary>
        /// Stored dates are copied without conversion and Id stays unset. The stored place of
        /// inspection is already the label and is copied as it is. A null row returns null.
        /// </summary>
        public static LeEmitResponse Map(tEvraraLeEmit emit)
        {
            if (emit == null)
            {
                return null;
            }

            return new LeEmitResponse
            {
                Beurteilung = emit.Beurteilung,
                DatumEmit = emit.DatumEmit,
                DatumPruefung = emit.DatumPruefung,
                MandantOrganisationId = emit.MandantOrganisationId,
                PruefungOrt = emit.PruefungOrt,
                Sachverhalt = emit.Sachverhalt,
                TeilnehmerOrganisationId = emit.TeilnehmerOrganisationId,
                VorgangsId = emit.VorgangsId,
            };
        }
    }
}
