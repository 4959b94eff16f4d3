/*
 * Carries the fields for updating a Vorgang in a mutable object without logic. Every property is
 * nullable, so an unset value stays null. Dates use DateTime rather than DateTimeOffset, so unlike
 * the Antwort requests they hold no offset. Most fields match ProcessCreateRequest. This type adds
 * Bearbeiter, VorgangsId, VorgangsStatus and the Wiedervorlage range.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class LeistungserbringerProcessUpdateRequest
    {
        public string? Aktenzeichen { get; set; }

        public string? Arztnummer { get; set; }

        public DateTime? AufenthaltBis { get; set; }

        public DateTime? AufenthaltVon { get; set; }

        public string? AufnahmenNr { get; set; }

        public string? Auftragsnummer { get; set; }

        /// <summary>
        /// UserMetaDataDto compares by value over its six string fields, so two Bearbeiter objects
        /// with the same data count as equal under ==.
        /// </summary>
        public UserMetaDataDto? Bearbeiter { get; set; }

        public string? BearbeitungsStatus { get; set; }

        public string? Bereich { get; set; }

        public string? Betreff { get; set; }

        public string? EntlassendeFachabteilungKey { get; set; }

        public string? EntlassendeFachabteilungName { get; set; }

        public string? ExterneVorgangsNummer { get; set; }

        public string? FreiText { get; set; }

        public DateTime? Geburtsdatum { get; set; }

        public DateTime? GesperrtAm { get; set; }

        public string? Id { get; set; }

        public string? KasseIkNummer { get; set; }

        public string? KasseName { get; set; }

        public string? KasseVorgangsNummer { get; set; }

        public string? KhFallNr { get; set; }

        public string? KhIkNummer { get; set; }

        public string? KhIkzAbrechnungsfall { get; set; }

        public string? KhStandortnummer { get; set; }

        public string? Kvnr { get; set; }

        public string? Name { get; set; }

        public string? Ort { get; set; }

        public string? Plz { get; set; }

        public string? Titel { get; set; }

        /// <summary>
        /// VariableDaten has no initializer, unlike the list properties of the list requests, so it
        /// starts as null. Here it is an ICollection, while ProcessCreateRequest uses an IList.
        /// </summary>
        public ICollection<KeyValueDTO>? VariableDaten { get; set; }

        public string? VorgangsArt { get; set; }

        public string? VorgangsArtTyp { get; set; }

        public DateTime? VorgangsFristEnde { get; set; }

        /// <summary>
        /// VorgangsId is nullable here, whereas the Antwort, Ops, Lokation and Ze types declare it
        /// non-nullable.
        /// </summary>
        public string? VorgangsId { get; set; }

        public string? VorgangsStatus { get; set; }

        public string? VorgangsText { get; set; }

        public string? Vorname { get; set; }

        /// <summary>
        /// WiedervorlageVon and WiedervorlageBis are separate nullable values, so either end of the
        /// range can be set alone.
        /// </summary>
        public DateTime? WiedervorlageBis { get; set; }

        public DateTime? WiedervorlageVon { get; set; }
    }
}
