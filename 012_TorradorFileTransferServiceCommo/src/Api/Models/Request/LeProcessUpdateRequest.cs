/*
 * Holds the fields a client sends to update a process and converts them into a CaldaVex
 * LeistungserbringerProcessUpdateRequest. Map copies scalar properties one to one by name and
 * hands the nested editor and key/value entries to their own Map methods. Unlike in the create
 * request, both nested values are dereferenced without a null check, so callers must supply them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    /// <summary>
    /// Shares most fields with LeProcessCreateRequest. It adds Bearbeiter, VorgangsId,
    /// VorgangsStatus and the WiedervorlageVon and WiedervorlageBis dates, and it drops
    /// HauptAttributWert, LeIkNummer and MandantOrganisationsId.
    /// </summary>
    public class LeProcessUpdateRequest
    {
        public string Aktenzeichen { get; set; }

        public string Arztnummer { get; set; }

        public DateTime? AufenthaltBis { get; set; }

        public DateTime? AufenthaltVon { get; set; }

        public string AufnahmenNr { get; set; }

        public string Auftragsnummer { get; set; }

        /// <summary>
        /// Required for Map: Bearbeiter.Map() is called directly, so a null value throws
        /// NullReferenceException.
        /// </summary>
        public LeUserMetaDataDTO Bearbeiter { get; set; }

        public string BearbeitungsStatus { get; set; }

        public string Bereich { get; set; }

        public string Betreff { get; set; }

        public string EntlassendeFachabteilungKey { get; set; }

        public string EntlassendeFachabteilungName { get; set; }

        public string ExterneVorgangsNummer { get; set; }

        public string FreiText { get; set; }

        public DateTime? Geburtsdatum { get; set; }

        public DateTime? GesperrtAm { get; set; }

        public string Id { get; set; }

        public string KasseIkNummer { get; set; }

        public string KasseName { get; set; }

        public string KasseVorgangsNummer { get; set; }

        public string KhFallNr { get; set; }

        public string KhIkNummer { get; set; }

        public string KhIkzAbrechnungsfall { get; set; }

        public string KhStandortnummer { get; set; }

        public string Kvnr { get; set; }

        public string Name { get; set; }

        public string Ort { get; set; }

        public string Plz { get; set; }

        public string Titel { get; set; }

        /// <summary>
        /// Required for Map: there is no ?. guard here, so a null collection makes Select throw
        /// ArgumentNullException. An empty collection maps to an empty list.
        /// </summary>
        public ICollection<LeKeyValueDTO> VariableDaten { get; set; }

        public string VorgangsArt { get; set; }

        public string VorgangsArtTyp { get; set; }

        public DateTime? VorgangsFristEnde { get; set; }

        /// <summary>
        /// Sent alongside Id. Both are copied unchanged, and Map does not check that either one is
        /// set.
        /// </summary>
        public string VorgangsId { get; set; }

        public string VorgangsStatus { get; set; }

        public string VorgangsText { get; set; }

        public string Vorname { get; set; }

        /// <summary>
        /// WiedervorlageBis and WiedervorlageVon are nullable and copied as they are. Map does not
        /// check that Von precedes Bis.
        /// </summary>
        public DateTime? WiedervorlageBis { get; set; }

        public DateTime? WiedervorlageVon { get; set; }

        /// <summary>
        /// Returns a new target object on each call.
        /// </summary>
        public LeistungserbringerProcessUpdateRequest Map()
        {
            // For example, with Bearbeiter set and VariableDaten holding three entries, the result
            // has Bearbeiter converted by LeUserMetaDataDTO.Map and a three-element list built by
            // each entry's Map, in the original order.
            var model = new LeistungserbringerProcessUpdateRequest
            {
                Aktenzeichen = Aktenzeichen,
                Arztnummer = Arztnummer,
                AufenthaltBis = AufenthaltBis,
                AufenthaltVon = AufenthaltVon,
                AufnahmenNr = AufnahmenNr,
                Auftragsnummer = Auftragsnummer,
                Bearbeiter = Bearbeiter.Map(),
                BearbeitungsStatus = BearbeitungsStatus,
                Bereich = Bereich,
                Betreff = Betreff,
                EntlassendeFachabteilungKey = EntlassendeFachabteilungKey,
                EntlassendeFachabteilungName = EntlassendeFachabteilungName,
                ExterneVorgangsNummer = ExterneVorgangsNummer,
                FreiText = FreiText,
                Geburtsdatum = Geburtsdatum,
                GesperrtAm = GesperrtAm,
                Id = Id,
                KasseIkNummer = KasseIkNummer,
                KasseName = KasseName,
                KasseVorgangsNummer = KasseVorgangsNummer,
                KhFallNr = KhFallNr,
                KhIkNummer = KhIkNummer,
                KhIkzAbrechnungsfall = KhIkzAbrechnungsfall,
                KhStandortnummer = KhStandortnummer,
                Kvnr = Kvnr,
                Name = Name,
                Ort = Ort,
                Plz = Plz,
                Titel = Titel,
                VariableDaten = VariableDaten.Select(t => t.Map()).ToList(),
                VorgangsArt = VorgangsArt,
                VorgangsArtTyp = VorgangsArtTyp,
                VorgangsFristEnde = VorgangsFristEnde,
                VorgangsId = VorgangsId,
                VorgangsStatus = VorgangsStatus,
                VorgangsText = VorgangsText,
                Vorname = Vorname,
                WiedervorlageBis = WiedervorlageBis,
                WiedervorlageVon = WiedervorlageVon
            };

            return model;
        }
    }
}
