/*
 * A message row mapped by EF Core, holding a person's name, birth date, address and free-text
 * reasoning, plus fields that track processing and reading. StringLength and MaxLength both set
 * column sizes. Types marked with ? map to nullable columns. The link to tEvraraHealthInsurance is
 * optional.
 */
using EntityFramework.Verify.Attributes;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraAnfmMbeg
    {
        [Key]
        public int NachrNr { get; set; }

        [StringLength(6)]
        public string? NachrTyp { get; set; }

        public int FallNr { get; set; }

        [StringLength(10)]
        public string LfdNrGfall { get; set; }

        [StringLength(45)]
        public string Nachname { get; set; }

        [StringLength(45)]
        public string Vorname { get; set; }

        [StringLength(1)]
        public string Geschlecht { get; set; }

        /// <summary>
        /// DateTime is a value type and cannot be null, so this column is NOT NULL with or without
        /// the attribute.
        /// </summary>
        [Required]
        public DateTime GeburtDat { get; set; }

        [StringLength(56)]
        public string? Strasse { get; set; }

        [StringLength(10)]
        public string? Plz { get; set; }

        [StringLength(40)]
        public string? Wohnort { get; set; }

        [StringLength(20)]
        public string? Titel { get; set; }

        [StringLength(3)]
        public string? Land { get; set; }

        [StringLength(20)]
        public string? Namezusatz { get; set; }

        [StringLength(20)]
        public string? Vorsatzwort { get; set; }

        [StringLength(40)]
        public string? Anschriftenzusatz { get; set; }

        [StringLength(700)]
        public string? Begruedung { get; set; }

        public DateTime ErstellDat { get; set; }

        public int? MsgState { get; set; }

        /// <summary>
        /// This field is stored as text of up to 20 characters, not as a date type, so any parsing
        /// happens outside this class.
        /// </summary>
        [MaxLength(20)]
        public string? FreigImpDat { get; set; }

        public int? Bearbeiter { get; set; }

        [MaxLength(17)]
        public string? FallnrKrankenkasse { get; set; }

        public DateTime? VersicherBegin { get; set; }

        public int? Gelesen { get; set; }

        public DateTime? AttachedDat { get; set; }

        public DateTime? ReadOn { get; set; }

        /// <summary>
        /// The key is a nullable int, so the relationship is optional and a row may have no
        /// insurer, leaving HealthInsurance null.
        /// </summary>
        [ForeignKey("HealthInsurance")]
        public int? HealthInsuranceId { get; set; }

        public virtual tEvraraHealthInsurance? HealthInsurance { get; set; }
    }


}
