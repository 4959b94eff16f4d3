/*
 * Maps one case row whose four key_ columns are the ones repeated in every other tDwh row; all
 * remaining columns are nullable except auto_fallId. Rows in tDwhAbteilung reach this class
 * through their DwhFall navigation, but this class declares no collection pointing back to them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tDwhFall
{
    /// <summary>
    /// Unlike the other tDwh classes, the key strings default to empty instead of being required.
    /// An instance can therefore be created without setting them.
    /// </summary>
    [MaxLength(9)]
    [Column(TypeName = "CHAR(9) NOT NULL")]
    public string key_Ik { get; set; } = string.Empty;

    public short key_EntlJahr { get; set; }

    [MaxLength(20)]
    [Column(TypeName = "CHAR(20) NOT NULL")]
    public string key_EntlStandort { get; set; } = string.Empty;

    [MaxLength(50)]
    [Column(TypeName = "VARCHAR(50) NOT NULL")]
    public string key_FallNr { get; set; } = string.Empty;

    /// <summary>
    /// No attribute here marks this as a key or as database-generated.
    /// </summary>
    public int auto_fallId { get; set; }

    [MaxLength(50)]
    [Column(TypeName = "VARCHAR(50) NULL")]
    public string? Nachname { get; set; }

    [MaxLength(50)]
    [Column(TypeName = "VARCHAR(50) NULL")]
    public string? Vorname { get; set; }

    public DateTime? GebDatum { get; set; }

    [MaxLength(9)]
    [Column(TypeName = "CHAR(9) NULL")]
    public string? Kasse { get; set; }

    [MaxLength(1)]
    [Column(TypeName = "CHAR(1) NULL")]
    public string? Geschlecht { get; set; }

    [MaxLength(50)]
    [Column(TypeName = "VARCHAR(50) NULL")]
    public string? PatientNr { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "CHAR(2) NULL")]
    public string? AufnGrund { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "CHAR(2) NULL")]
    public string? AufnGrundZusatz { get; set; }

    [MaxLength(1)]
    [Column(TypeName = "CHAR(1) NULL")]
    public string? AufnAnlass { get; set; }

    [MaxLength(4)]
    [Column(TypeName = "CHAR(4) NULL")]
    public string? AufnAbt { get; set; }

    public DateTime? AufnDatum { get; set; }

    public DateTime? EntlDatum { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "CHAR(2) NULL")]
    public string? EntlGrund { get; set; }

    [MaxLength(1)]
    [Column(TypeName = "CHAR(1) NULL")]
    public string? EntlGrundZusatz { get; set; }

    public int? BeatmungStd { get; set; }

    public int? AufnGewicht { get; set; }

    [MaxLength(10)]
    [Column(TypeName = "CHAR(10) NULL")]
    public string? DrgAbg { get; set; }

    /// <summary>
    /// MONEY keeps four decimal places, the same store type as EntgBetrag in tDwhEntgeltAbg.
    /// </summary>
    [Column(TypeName = "MONEY")]
    public decimal? EntgeltAbg { get; set; }

    /// <summary>
    /// byte limits this to 0 through 255, while AlterT and the day counts below use short, which
    /// allows up to 32767.
    /// </summary>
    public byte? AlterJ { get; set; }

    public short? AlterT { get; set; }

    public short? BelegungstageAbg { get; set; }

    public short? TageOhneBerechn { get; set; }

    public short? TageAusserhKHEntgG { get; set; }

    [MaxLength(3)]
    [Column(TypeName = "VARCHAR(3) NULL")]
    public string? Entgeltbereich { get; set; }

    [MaxLength(10)]
    [Column(TypeName = "VARCHAR(10) NULL")]
    public string? PatientInsuranceNumber { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "VARCHAR(2) NULL")]
    public string? CaseState { get; set; }

    public DateTime? InvoiceDate { get; set; }

    public DateTime? InvoiceCorrectionDate { get; set; }
}
