/*
 * Converts Vdp records from three sources into one response shape. The VdpResponse and VdpDto
 * overloads translate the short codes in Pruefgegenstaende and PruefungOrt into German labels
 * through the two private helpers. The database-row overload splits a semicolon-joined string and
 * copies the location value unchanged. Every overload returns null for a null input rather than an
 * empty response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeVdpResponse : BaseResponse
    {
        public string Id { get; set; }

        public DateTimeOffset? DatumBeauftragung { get; set; }

        public string MandantOrganisationId { get; set; }

        // Prüfgegenstände
        public ICollection<string> Pruefgegenstaende { get; set; }

        // Prüfungsort
        public string PruefungOrt { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        public string VorgangsId { get; set; }

        /// <summary>
        /// Copies the ids and the date directly. Pruefgegenstaende is turned into an array, so the
        /// lazy helper runs once here and not on every later enumeration.
        /// </summary>
        public static LeVdpResponse Map(VdpResponse vdp)
        {
            if (vdp == null)
            {
                return null;
            }

            var leVdp = new LeVdpResponse
            {
                Id = vdp.Id,
                DatumBeauftragung = vdp.DatumBeauftragung,
                MandantOrganisationId = vdp.MandantOrganisationId,
                Pruefgegenstaende = MapPruefgegenstaende(vdp.Pruefgegenstaende).ToArray(),
                PruefungOrt = MapPruefungsort(vdp.PruefungOrt),
                TeilnehmerOrganisationId = vdp.TeilnehmerOrganisationId,
                VorgangsId = vdp.VorgangsId
            };

            return leVdp;
        }

        /// <summary>
        /// Same mapping as the VdpResponse overload, applied to the VdpDto type.
        /// </summary>
        public static LeVdpResponse Map(VdpDto vdp)
        {
            if (vdp == null)
            {
                return null;
            }

            var leVdp = new LeVdpResponse
            {
                Id = vdp.Id,
                DatumBeauftragung = vdp.DatumBeauftragung,
                MandantOrganisationId = vdp.MandantOrganisationId,
                Pruefgegenstaende = MapPruefgegenstaende(vdp.Pruefgegenstaende).ToArray(),
                PruefungOrt = MapPruefungsort(vdp.PruefungOrt),
                TeilnehmerOrganisationId = vdp.TeilnehmerOrganisationId,
                VorgangsId = vdp.VorgangsId
            };

            return leVdp;
        }

        /// <summary>
        /// The row stores the codes already joined: "P1;P3" becomes ["P1", "P3"], kept as codes,
        /// not labels, and a null or empty string becomes an empty array. Split keeps empty pieces,
        /// so "P1;;P3" yields three entries. PruefungOrt is copied raw, and Id is left unset.
        /// </summary>
        public static LeVdpResponse Map(tEvraraLeVdp vdp)
        {
            if (vdp == null)
            {
                return null;
            }

            var leVdp = new LeVdpResponse
            {
                Pruefgegenstaende = string.IsNullOrEmpty(vdp.Pruefgegenstaende)
                    ? Array.Empty<string>()
                    : vdp.Pruefgegenstaende.Split(';'),
                DatumBeauftragung = vdp.DatumBeauftragung,
                MandantOrganisationId = vdp.MandantOrganisationId,
                TeilnehmerOrganisationId = vdp.TeilnehmerOrganisationId,
                PruefungOrt = vdp.PruefungOrt,
                VorgangsId = vdp.VorgangsId
            };

            return leVdp;
        }

        /// <summary>
        /// A lazy iterator that yields one label per recognized code P1 to P6, compared
        /// case-insensitively, and skips anything else. For example, ["p2", "X", "P3"] yields two
        /// labels. A null collection yields nothing, which gives an empty array in the callers.
        /// </summary>
        private static IEnumerable<string> MapPruefgegenstaende(ICollection<string> pruefgegenstaende)
        {
            if (pruefgegenstaende == null)
            {
                yield break;
            }

            foreach (var pruefgegenstand in pruefgegenstaende)
            {
                if (pruefgegenstand.Equals("P1", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return "Primäre Fehlbelegung";
                }
                else if (pruefgegenstand.Equals("P2", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return "Sekundäre Fehlbelegung";
                }
                else if (pruefgegenstand.Equals("P3", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return "Kodierprüfung";
                }
                else if (pruefgegenstand.Equals("P4", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return "Fragen zur Voraussetzung bestimmter Maßnahmen";
                }
                else if (pruefgegenstand.Equals("P5", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return "Andere/weitere Prüfgegenstände";
                }
                else if (pruefgegenstand.Equals("P6", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return "Kein Prüfgegenstand";
                }
            }
        }

        /// <summary>
        /// Maps "0", "1" and "2" to Offen, MD and Krankenhaus. Null and any other value give an
        /// empty string, never null, so both overloads that use this always get a PruefungOrt
        /// string.
        /// </summary>
        private static string MapPruefungsort(string pruefungsOrt)
        {
            if (pruefungsOrt == null)
            {
                return string.Empty;
            }

            if (pruefungsOrt.Equals("0", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Offen";
            }

            if (pruefungsOrt.Equals("1", StringComparison.InvariantCultureIgnoreCase))
            {
                return "MD";
            }

            if (pruefungsOrt.Equals("2", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Krankenhaus";
            }

            return string.Empty;
        }
    }
}
