/*
 * Maps one row of a case table to an object, one column per public property, for a mapper that
 * reads data annotations, such as Entity Framework. The class holds no logic: each column is a
 * plain auto-property, and its attributes fix the SQL type and length. Fallnr is the key and the
 * only non-nullable property, so every other column may be left null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The names here are the column names. Renaming a property changes the column it maps to
    /// unless a Column attribute with a name is added.
    /// </summary>
    public class Faelle
    {
        /// <summary>
        /// The string columns pair MaxLength with a Column type of the same length. Keep the two in
        /// step when changing a size, because MaxLength drives validation and model metadata, while
        /// TypeName alone decides the SQL type.
        /// </summary>
        [MaxLength(150)]
        [Column(TypeName = "VARCHAR(150) NULL")]
        public string? abwName { get; set; }
        [MaxLength(150)]
        [Column(TypeName = "VARCHAR(150) NULL")]
        public string? Anschriftenzusatz { get; set; }
        public DateTime? AufnahmeDat { get; set; }
        public int? Aufnahmegewicht { get; set; }
        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? Aufnahmenr { get; set; }
        /// <summary>
        /// CHAR columns are fixed-length. A shorter value such as "1" in CHAR(2) is padded with a
        /// trailing space on storage and may come back that way, so trim before comparing.
        /// </summary>
        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? AufnAnlass { get; set; }
        [MaxLength(4)]
        [Column(TypeName = "CHAR(4) NULL")]
        public string? AufnFachAbt { get; set; }
        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? AufnGrund { get; set; }
        [MaxLength(9)]
        [Column(TypeName = "VARCHAR(9) NULL")]
        public string? AufnIK { get; set; }
        [MaxLength(10)]
        [Column(TypeName = "VARCHAR(10) NULL")]
        public string? Autor { get; set; }
        /// <summary>
        /// Nullable value types map to nullable columns. A null here means no value was recorded,
        /// which is not the same as zero.
        /// </summary>
        public int? Beatmungsstunden { get; set; }
        public DateTime? BefristDat { get; set; }
        [MaxLength(40)]
        [Column(TypeName = "VARCHAR(40) NULL")]
        public string? Bemerk1 { get; set; }
        [MaxLength(40)]
        [Column(TypeName = "VARCHAR(40) NULL")]
        public string? Bemerk2 { get; set; }
        [MaxLength(9)]
        [Column(TypeName = "VARCHAR(9) NULL")]
        public string? BetriebsNr { get; set; }
        [MaxLength(4)]
        [Column(TypeName = "VARCHAR(4) NULL")]
        public string? CardBis { get; set; }
        public int? DRGAbtIX { get; set; }
        [MaxLength(4)]
        [Column(TypeName = "CHAR(4) NULL")]
        public string? DRGPrf { get; set; }
        public int? DrgPrfMode { get; set; }
        [MaxLength(5)]
        [Column(TypeName = "VARCHAR(5) NULL")]
        public string? DRGRg { get; set; }
        [MaxLength(4)]
        [Column(TypeName = "VARCHAR(4) NULL")]
        public string? DTAintern { get; set; }
        public double? Eigenbeteil { get; set; }
        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? EinwArzt { get; set; }
        [MaxLength(9)]
        [Column(TypeName = "CHAR(9) NULL")]
        public string? EinwIKZ { get; set; }
        public DateTime? EntbDat { get; set; }
        [MaxLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string? EntlassAU { get; set; }
        public DateTime? EntlassDat { get; set; }
        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? EntlassGrund { get; set; }
        public DateTime? ErstellDat { get; set; }

        /// <summary>
        /// MONEY keeps four fractional digits, so a decimal such as 12.34567 is stored and read
        /// back as 12.3457. Its range is about plus or minus 922 trillion.
        /// </summary>
        [Column(TypeName = "MONEY")]
        public decimal? EUROEigenbeteil { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? EUROSummeErsparnis { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? EUROSummePrfEntg { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? EUROSummePrfPflS { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? EUROSummeRgEntg { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal? EUROSummeRgPflS { get; set; }
        public DateTime? ExportDat { get; set; }
        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? FallDiagnose { get; set; }
        /// <summary>
        /// Fallnr identifies the row for updates and deletes. As a non-nullable int, a new instance
        /// starts at 0 until a value is assigned or generated.
        /// </summary>
        [Key]
        public int Fallnr { get; set; }
        public DateTime? GeburtDat { get; set; }
        [MaxLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string? Geschlecht { get; set; }
        [MaxLength(9)]
        [Column(TypeName = "CHAR(9) NULL")]
        public string? IKZnr { get; set; }
        public DateTime? ImportDat { get; set; }
        /// <summary>
        /// A nullable bool maps to a nullable bit column, so it has three states: true, false and
        /// null.
        /// </summary>
        public bool? InputEURO { get; set; }
        [MaxLength(30)]
        [Column(TypeName = "VARCHAR(30) NULL")]
        public string? ISKVFallnr { get; set; }
        [MaxLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string? KoTrae { get; set; }
        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? KUEM { get; set; }
        public int? KUESTAT { get; set; }
        public DateTime? LastGVDdat { get; set; }
        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? LMObjektId { get; set; }
        [MaxLength(45)]
        [Column(TypeName = "VARCHAR(45) NULL")]
        public string? Nachname { get; set; }
        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? Namenszusatz { get; set; }
        [MaxLength(5)]
        [Column(TypeName = "VARCHAR(5) NULL")]
        public string? PeppPrf { get; set; }
        [MaxLength(5)]
        [Column(TypeName = "VARCHAR(5) NULL")]
        public string? PeppRg { get; set; }
        public int? PruefID { get; set; }
        public bool? StatKUEBegruendung { get; set; }
        public int? Status1 { get; set; }
        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? Status21c { get; set; }
        public bool? storniert { get; set; }
        /// <summary>
        /// The double sums carry no column type, so the provider's default floating-point mapping
        /// applies. Unlike the MONEY columns, they can hold binary rounding errors, for example 0.1
        /// + 0.2 not equal to 0.3.
        /// </summary>
        public double? SummeErsparnis { get; set; }
        public double? SummePrfEntg { get; set; }
        public double? SummePrfPflS { get; set; }
        public double? SummeRgEntg { get; set; }
        public double? SummeRgPflS { get; set; }
        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? Titel { get; set; }
        public DateTime? UpdateDat { get; set; }
        [MaxLength(10)]
        [Column(TypeName = "CHAR(10) NULL")]
        public string? UpdateName { get; set; }
        [MaxLength(2)]
        [Column(TypeName = "CHAR(2) NULL")]
        public string? Ursache { get; set; }
        [MaxLength(17)]
        [Column(TypeName = "CHAR(17) NULL")]
        public string? VersichNr { get; set; }
        [MaxLength(5)]
        [Column(TypeName = "CHAR(5) NULL")]
        public string? VersichStatus { get; set; }
        [MaxLength(17)]
        [Column(TypeName = "VARCHAR(17) NULL")]
        public string? VersNrEGK { get; set; }
        [MaxLength(25)]
        [Column(TypeName = "VARCHAR(25) NULL")]
        public string? VertragsKnz { get; set; }
        /// <summary>
        /// Each DateTime column takes the provider's default date type. The value's Kind is not
        /// stored, so it is read back unspecified.
        /// </summary>
        public DateTime? VODat { get; set; }
        public DateTime? VoraussEntlDat { get; set; }
        [MaxLength(45)]
        [Column(TypeName = "VARCHAR(45) NULL")]
        public string? Vorname { get; set; }
        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? Vorsatzwort { get; set; }
        [MaxLength(4)]
        [Column(TypeName = "CHAR(4) NULL")]
        public string? VST { get; set; }
        [MaxLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string? WO { get; set; }
        public DateTime? WundhDat { get; set; }
        public int? XferStat { get; set; }
        public bool? ZlgSperren { get; set; }
        public DateTime? ZuzahlEingDat { get; set; }
        /// <summary>
        /// A nullable short maps to a nullable smallint column, which only accepts values from
        /// -32768 to 32767.
        /// </summary>
        public short? ZuzahlTage { get; set; }
    }
}
