/*
 * Maps a wide row per FallNr and lfdNr. It holds a Rechnungsnr with ReDatum, release fields, bank
 * details and several MONEY amounts for transfers and co-payments. Payment fields include Zahlweg,
 * Werttag, Termin and ZZiel, and xferStat holds a transfer status. Character columns mix
 * fixed-width CHAR and VARCHAR.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public  class Rechnungen
    {
        [MaxLength(60)]
        [Column(TypeName = "VARCHAR(60) NULL")]
        public string? DebNr { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? DTA_Betrag { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? DTA_ZuZahl { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "VARCHAR(2) NULL")]
        public string? DTAintern { get; set; }

        [MaxLength(15)]
        [Column(TypeName = "VARCHAR(15) NULL")]
        public string? Erfassungsnr { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? EUROZuZahl { get; set; }
        public int FallNr { get; set; }
        public DateTime? FreigDat { get; set; }

        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? FreigName { get; set; }

        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? IKZahlEmpf { get; set; }
        /// <summary>
        /// InputEURO is a nullable bool here but a nullable short in Pflegesaetze, so moving the
        /// flag between the two needs a conversion.
        /// </summary>
        public bool? InputEURO { get; set; }

        /// <summary>
        /// KtoBIC's eleven characters cover both 8- and 11-character BICs. KtoIBAN stops at 22
        /// characters, the length of a German IBAN.
        /// </summary>
        [MaxLength(11)]
        [Column(TypeName = "VARCHAR(11) NULL")]
        public string? KtoBIC { get; set; }

        [MaxLength(22)]
        [Column(TypeName = "VARCHAR(22) NULL")]
        public string? KtoIBAN { get; set; }
        public int lfdNr { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? Pv { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? ReArt { get; set; }
        public DateTime? RechnEingDat { get; set; }

        /// <summary>
        /// Rechnungsnr allows 50 characters, while RechnungsNr in KAIN_INKA_PVV allows 20 and in
        /// Pflegesaetze 30. A value copied into those columns must fit the shorter limit.
        /// </summary>
        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? Rechnungsnr { get; set; }
        public DateTime? ReDatum { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? RefNr { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? Status21c { get; set; }
        public DateTime? Termin { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? Text { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? TxNr { get; set; }

        /// <summary>
        /// UeberwBetrag is the only non-nullable amount, so every row carries a value, and a new
        /// object starts at 0.
        /// </summary>
        [Column(TypeName = "MONEY")]
        public decimal UeberwBetrag { get; set; }
        public DateTime? Werttag { get; set; }
        public int? xferStat { get; set; }

        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? Zahlweg { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? ZuZahl { get; set; }
        public DateTime? ZZiel { get; set; }

        /// <summary>
        /// Zzk, Pv, ReArt and TxNr are CHAR(2), so a one-character value reads back with a trailing
        /// space.
        /// </summary>
        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? Zzk { get; set; }

        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? ZZRefNrBriefe { get; set; }
    }
}
