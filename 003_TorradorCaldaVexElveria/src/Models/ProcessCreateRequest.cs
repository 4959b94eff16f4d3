/*
 * Carries the fields for creating a Vorgang in a mutable object without logic. Every property is
 * nullable, so an unset value stays null. Most fields match
 * LeistungserbringerProcessUpdateRequest. This type adds HauptAttributWert, LeIkNummer,
 * MandantOrganisationsId and VorgangsTyp, and lacks Bearbeiter, VorgangsId, VorgangsStatus and the
 * Wiedervorlage range.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class ProcessCreateRequest
    {
        public string? Aktenzeichen { get; set; }

        public string? Arztnummer { get; set; }

        public DateTime? AufenthaltBis { get; set; }

        public DateTime? AufenthaltVon { get; set; }

        public string? AufnahmenNr { get; set; }

        public string? Auftragsnummer { get; set; }

        public string? BearbeitungsStatus { get; set; }

        public string? Bereich { get; set; }

        public string? Betreff { get; set; }

        public string? EntlassendeFachabteilungKey { get; set; }

        public string? EntlassendeFachabteilungName { get; set; }

        public string? ExterneVorgangsNummer { get; set; }

        public string? FreiText { get; set; }

        public DateTime? Geburtsdatum { get; set; }

        public DateTime? GesperrtAm { get; set; }

        public string? HauptAttributWert { get; set; }

        /// <summary>
        /// There is no VorgangsId here, so Id is the only identifier this request carries.
        /// </summary>
        public string? Id { get; set; }

        public string? KasseIkNummer { get; set; }

        public string? KasseName { get; set; }

        public string? KasseVorgangsNummer { get; set; }

        public string? KhFallNr { get; set; }

        public string? KhIkNummer { get; set; }

        public string? KhIkzAbrechnungsfall { get; set; }

        public string? KhStandortnummer { get; set; }

        public string? Kvnr { get; set; }

        public string? LeIkNummer { get; set; }

        /// <summary>
        /// The name is spelled MandantOrganisationsId, with an s, unlike MandantOrganisationId on
        /// the other types, so name-based serialization maps it under a different key.
        /// </summary>
        public string? MandantOrganisationsId { get; set; }

        public string? Name { get; set; }

        public string? Ort { get; set; }

        public string? Plz { get; set; }

        public string? Titel { get; set; }

        /// <summary>
        /// VariableDaten is an IList here but an ICollection on the update request. It has no
        /// initializer and starts as null.
        /// </summary>
        public IList<KeyValueDTO>? VariableDaten { get; set; }

        public string? VorgangsArt { get; set; }

        public string? VorgangsArtTyp { get; set; }

        public DateTime? VorgangsFristEnde { get; set; }

        public string? VorgangsText { get; set; }

        public string? VorgangsTyp { get; set; }

        public string? Vorname { get; set; }
    }
}
