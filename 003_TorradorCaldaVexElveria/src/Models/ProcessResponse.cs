/*
 * Holds the shared data of one process and gives it value equality. Equals compares each of its 56
 * properties, and GetHashCode feeds the same properties in the same order into a HashCode. The ==
 * and != operators route through Equals, so all three agree. Scalar properties compare by value,
 * while Bearbeiter, DocumentList and VariableDaten compare through their own Equals. The other
 * process get responses embed this type as LeistungserbringerProcessData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class ProcessResponse : IEquatable<ProcessResponse>
    {
        public DateTime? AbschlussAm { get; set; }
        public string Aktenzeichen { get; set; }
        public string Arztnummer { get; set; }
        public DateTime? AufenthaltBis { get; set; }
        public DateTime? AufenthaltVon { get; set; }
        public string AufnahmenNr { get; set; }
        public string Auftragsnummer { get; set; }
        /// <summary>
        /// Compared through the static object.Equals, which treats two nulls as equal and a null
        /// against a non-null as unequal; otherwise UserMetaDataDto's own Equals decides.
        /// </summary>
        public UserMetaDataDto Bearbeiter { get; set; }
        public string BearbeitungsStatus { get; set; }
        public string Bereich { get; set; }
        public string Betreff { get; set; }
        public DateTime? Createdat { get; set; }
        /// <summary>
        /// Equals compares this through object.Equals, which for a List&lt;T&gt; means the same
        /// instance. Two responses holding separate lists with identical entries are therefore not
        /// equal. GetHashCode matches this by hashing the list object itself.
        /// </summary>
        public IList<LeFileDto> DocumentList { get; set; }
        public string EntlassendeFachabteilungKey { get; set; }
        public string EntlassendeFachabteilungName { get; set; }
        public DateTime? ExportiertAm { get; set; }
        public string ExterneVorgangsNummer { get; set; }
        public string FreiText { get; set; }
        /// <summary>
        /// A nullable enum: null, meaning no status, differs from every defined value in both
        /// Equals and the hash.
        /// </summary>
        public ProcessResponseFristStatus? FristStatus { get; set; }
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
        public string LeOrganisationsId { get; set; }
        public string MandantIk { get; set; }
        public string MandantName { get; set; }
        public string Name { get; set; }
        public string OrganisationId { get; set; }
        public string OrganisationName { get; set; }
        public string Ort { get; set; }
        public string Plz { get; set; }
        public string ProzessKzn { get; set; }
        public string Titel { get; set; }
        public DateTime? Updatedat { get; set; }
        public string Ursprung { get; set; }
        /// <summary>
        /// Follows the same rule as DocumentList: it is compared as a list object, not entry by
        /// entry, even though KeyValueDTO itself has value equality.
        /// </summary>
        public IList<KeyValueDTO> VariableDaten { get; set; }
        public string VorgangsArt { get; set; }
        public string VorgangsArtTyp { get; set; }
        public DateTime? VorgangsFristEnde { get; set; }
        public string VorgangsId { get; set; }
        public string VorgangsStatus { get; set; }
        public string VorgangsText { get; set; }
        public string VorgangsTyp { get; set; }
        public string VorgangsUrsprung { get; set; }
        public string Vorname { get; set; }
        public DateTime? WiedervorlageBis { get; set; }
        public DateTime? WiedervorlageVon { get; set; }

        #region ####################  Defaults  ####################

        /// <summary>
        /// Returns true only when every property matches. The reference check first lets a
        /// comparison with itself skip the long chain.
        /// </summary>
        public bool Equals(ProcessResponse other) {
            // "is null" tests the reference directly without going through the overloaded ==
            // operator declared below.
            if (other is null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            // Strings compare ordinally and case-sensitively, so "abc" and "ABC" differ, and null
            // differs from an empty string. Nullable dates are equal when both are null or both
            // hold the same Ticks, with Kind ignored, so a Utc and a Local value with identical
            // ticks still match. The chain stops at the first mismatch.
            return AbschlussAm == other.AbschlussAm
                && Aktenzeichen == other.Aktenzeichen
                && Arztnummer == other.Arztnummer
                && AufenthaltBis == other.AufenthaltBis
                && AufenthaltVon == other.AufenthaltVon
                && AufnahmenNr == other.AufnahmenNr
                && Auftragsnummer == other.Auftragsnummer
                && Equals(Bearbeiter, other.Bearbeiter)
                && BearbeitungsStatus == other.BearbeitungsStatus
                && Bereich == other.Bereich
                && Betreff == other.Betreff
                && Createdat == other.Createdat
                && Equals(DocumentList, other.DocumentList)
                && EntlassendeFachabteilungKey == other.EntlassendeFachabteilungKey
                && EntlassendeFachabteilungName == other.EntlassendeFachabteilungName
                && ExportiertAm == other.ExportiertAm
                && ExterneVorgangsNummer == other.ExterneVorgangsNummer
                && FreiText == other.FreiText
                && FristStatus == other.FristStatus
                && Geburtsdatum == other.Geburtsdatum
                && GesperrtAm == other.GesperrtAm
                && HauptAttributWert == other.HauptAttributWert
                && Id == other.Id
                && KasseIkNummer == other.KasseIkNummer
                && KasseName == other.KasseName
                && KasseVorgangsNummer == other.KasseVorgangsNummer
                && KhFallNr == other.KhFallNr
                && KhIkNummer == other.KhIkNummer
                && KhIkzAbrechnungsfall == other.KhIkzAbrechnungsfall
                && KhStandortnummer == other.KhStandortnummer
                && Kvnr == other.Kvnr
                && LeIkNummer == other.LeIkNummer
                && LeOrganisationsId == other.LeOrganisationsId
                && MandantIk == other.MandantIk
                && MandantName == other.MandantName
                && Name == other.Name
                && OrganisationId == other.OrganisationId
                && OrganisationName == other.OrganisationName
                && Ort == other.Ort
                && Plz == other.Plz
                && ProzessKzn == other.ProzessKzn
                && Titel == other.Titel
                && Updatedat == other.Updatedat
                && Ursprung == other.Ursprung
                && Equals(VariableDaten, other.VariableDaten)
                && VorgangsArt == other.VorgangsArt
                && VorgangsArtTyp == other.VorgangsArtTyp
                && VorgangsFristEnde == other.VorgangsFristEnde
                && VorgangsId == other.VorgangsId
                && VorgangsStatus == other.VorgangsStatus
                && VorgangsText == other.VorgangsText
                && VorgangsTyp == other.VorgangsTyp
                && VorgangsUrsprung == other.VorgangsUrsprung
                && Vorname == other.Vorname
                && WiedervorlageBis == other.WiedervorlageBis
                && WiedervorlageVon == other.WiedervorlageVon;
        }

        /// <summary>
        /// This object overload is what collections and the static object.Equals behind == and !=
        /// call.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is null) {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // The exact type check means a derived instance never equals a base ProcessResponse,
            // which keeps the result the same whichever side calls Equals.
            if (obj.GetType() != GetType()) {
                return false;
            }

            return Equals((ProcessResponse) obj);
        }

        /// <summary>
        /// Adds each property that Equals compares, so equal objects yield equal codes. A property
        /// added to Equals belongs here too, and nothing may be hashed that Equals ignores. Because
        /// every property is settable, changing one while the object is a dictionary key or HashSet
        /// member strands it in the wrong bucket. HashCode is seeded per process, so the result
        /// must not be stored or sent elsewhere.
        /// </summary>
        public override int GetHashCode() {
            HashCode hash = new HashCode();

            hash.Add(AbschlussAm);
            hash.Add(Aktenzeichen);
            hash.Add(Arztnummer);
            hash.Add(AufenthaltBis);
            hash.Add(AufenthaltVon);
            hash.Add(AufnahmenNr);
            hash.Add(Auftragsnummer);
            hash.Add(Bearbeiter);
            hash.Add(BearbeitungsStatus);
            hash.Add(Bereich);
            hash.Add(Betreff);
            hash.Add(Createdat);
            hash.Add(DocumentList);
            hash.Add(EntlassendeFachabteilungKey);
            hash.Add(EntlassendeFachabteilungName);
            hash.Add(ExportiertAm);
            hash.Add(ExterneVorgangsNummer);
            hash.Add(FreiText);
            hash.Add(FristStatus);
            hash.Add(Geburtsdatum);
            hash.Add(GesperrtAm);
            hash.Add(HauptAttributWert);
            hash.Add(Id);
            hash.Add(KasseIkNummer);
            hash.Add(KasseName);
            hash.Add(KasseVorgangsNummer);
            hash.Add(KhFallNr);
            hash.Add(KhIkNummer);
            hash.Add(KhIkzAbrechnungsfall);
            hash.Add(KhStandortnummer);
            hash.Add(Kvnr);
            hash.Add(LeIkNummer);
            hash.Add(LeOrganisationsId);
            hash.Add(MandantIk);
            hash.Add(MandantName);
            hash.Add(Name);
            hash.Add(OrganisationId);
            hash.Add(OrganisationName);
            hash.Add(Ort);
            hash.Add(Plz);
            hash.Add(ProzessKzn);
            hash.Add(Titel);
            hash.Add(Updatedat);
            hash.Add(Ursprung);
            hash.Add(VariableDaten);
            hash.Add(VorgangsArt);
            hash.Add(VorgangsArtTyp);
            hash.Add(VorgangsFristEnde);
            hash.Add(VorgangsId);
            hash.Add(VorgangsStatus);
            hash.Add(VorgangsText);
            hash.Add(VorgangsTyp);
            hash.Add(VorgangsUrsprung);
            hash.Add(Vorname);
            hash.Add(WiedervorlageBis);
            hash.Add(WiedervorlageVon);

            return hash.ToHashCode();
        }

        /// <summary>
        /// Goes through the static object.Equals: two nulls are equal, one null is not, and
        /// otherwise Equals(object) decides.
        /// </summary>
        public static bool operator ==(ProcessResponse left, ProcessResponse right) {
            return Equals(left, right);
        }

        /// <summary>
        /// Always the exact negation of ==.
        /// </summary>
        public static bool operator !=(ProcessResponse left, ProcessResponse right) {
            return !Equals(left, right);
        }

        #endregion
    }
}
