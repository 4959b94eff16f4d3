/*
 * Holds the fields a client sends to create a process and converts them into a CaldaVex
 * ProcessCreateRequest. Map copies every scalar property one to one under the same name, so both
 * types must keep matching names and types. Only the VariableDaten list is rebuilt element by
 * element. Nothing is validated here: null or empty strings and dates pass straight through to the
 * target model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    /// <summary>
    /// This is the create-side counterpart of LeProcessUpdateRequest. It carries HauptAttributWert,
    /// LeIkNummer and MandantOrganisationsId, and it has no Bearbeiter, VorgangsId, VorgangsStatus
    /// or Wiedervorlage dates.
    /// </summary>
    public class LeProcessCreateRequest
    {
        public string Aktenzeichen { get; set; }

        public string Arztnummer { get; set; }

        /// <summary>
        /// AufenthaltBis, AufenthaltVon, Geburtsdatum, GesperrtAm and VorgangsFristEnde are
        /// nullable, so an omitted date reaches the target as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? AufenthaltBis { get; set; }

        public DateTime? AufenthaltVon { get; set; }

        public string AufnahmenNr { get; set; }

        public string Auftragsnummer { get; set; }

        public string BearbeitungsStatus { get; set; }

        public string Bereich { get; set; }

        public string Betreff { get; set; }

        public string EntlassendeFachabteilungKey { get; set; }

        public string EntlassendeFachabteilungName { get; set; }

        public string ExterneVorgangsNummer { get; set; }

        public string FreiText { get; set; }

        public DateTime? Geburtsdatum { get; set; }

        public DateTime? GesperrtAm { get; set; }

        public string HauptAttributWert { get; set; }

        public string Id { get; set; }

        public string KasseIkNummer { get; set; }

        public string KasseName { get; set; }

        public string KasseVorgangsNummer { get; set; }

        public string KhFallNr { get; set; }

        public string KhIkNummer { get; set; }

        public string KhIkzAbrechnungsfall { get; set; }

        public string KhStandortnummer { get; set; }

        public string Kvnr { get; set; }

        public string LeIkNummer { get; set; }

        public string MandantOrganisationsId { get; set; }

        public string Name { get; set; }

        public string Ort { get; set; }

        public string Plz { get; set; }

        public string Titel { get; set; }

        /// <summary>
        /// Optional key/value entries. Null is allowed here and stays null after Map.
        /// </summary>
        public IList<LeKeyValueDTO> VariableDaten { get; set; }

        public string VorgangsArt { get; set; }

        public string VorgangsArtTyp { get; set; }

        public DateTime? VorgangsFristEnde { get; set; }

        public string VorgangsText { get; set; }

        public string VorgangsTyp { get; set; }

        public string Vorname { get; set; }

        /// <summary>
        /// Builds a new ProcessCreateRequest on each call and only reads this request, so Map can
        /// be called repeatedly with the same result.
        /// </summary>
        public ProcessCreateRequest Map()
        {
            // VariableDaten is guarded with ?., so a null list maps to null and an empty list maps
            // to an empty list. Each entry becomes a new KeyValueDTO with Id, Key and Value
            // copied. For example, two entries in give two KeyValueDTO objects out, in the same
            // order.
            var model = new ProcessCreateRequest
            {
                Aktenzeichen = Aktenzeichen,
                Arztnummer = Arztnummer,
                AufenthaltBis = AufenthaltBis,
                AufenthaltVon = AufenthaltVon,
                AufnahmenNr = AufnahmenNr,
                Auftragsnummer = Auftragsnummer,
                BearbeitungsStatus = BearbeitungsStatus,
                Bereich = Bereich,
                Betreff = Betreff,
                EntlassendeFachabteilungKey = EntlassendeFachabteilungKey,
                EntlassendeFachabteilungName = EntlassendeFachabteilungName,
                ExterneVorgangsNummer = ExterneVorgangsNummer,
                FreiText = FreiText,
                Geburtsdatum = Geburtsdatum,
                GesperrtAm = GesperrtAm,
                HauptAttributWert = HauptAttributWert,
                Id = Id,
                KasseIkNummer = KasseIkNummer,
                KasseName = KasseName,
                KasseVorgangsNummer = KasseVorgangsNummer,
                KhFallNr = KhFallNr,
                KhIkNummer = KhIkNummer,
                KhIkzAbrechnungsfall = KhIkzAbrechnungsfall,
                KhStandortnummer = KhStandortnummer,
                Kvnr = Kvnr,
                LeIkNummer = LeIkNummer,
                MandantOrganisationsId = MandantOrganisationsId,
                Name = Name,
                Ort = Ort,
                Plz = Plz,
                Titel = Titel,
                VariableDaten = VariableDaten?.Select(x => new KeyValueDTO { Id = x.Id, Key = x.Key, Value = x.Value })
                    .ToList(),
                VorgangsArt = VorgangsArt,
                VorgangsArtTyp = VorgangsArtTyp,
                VorgangsFristEnde = VorgangsFristEnde,
                VorgangsText = VorgangsText,
                VorgangsTyp = VorgangsTyp,
                Vorname = Vorname
            };

            return model;
        }
    }
}
