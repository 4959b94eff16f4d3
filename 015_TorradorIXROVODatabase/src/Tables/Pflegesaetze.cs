/*
 * Maps one row per Fallnr and lfdNr. Each row covers a vonDatum–bisDatum range with an AbtID,
 * counts and entry and charge-type codes. It holds amounts in one double column and several MONEY
 * columns, plus a RechnungsNr and an optional Case navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;
public  class Pflegesaetze
{
    public short? Absenkung { get; set; }

    [MaxLength(4)]
    [Column(TypeName = "CHAR(4) NULL")]
    public string? AbtID { get; set; }
    public short? Anzahl { get; set; }
    public short? AnzahlOhne { get; set; }
    public DateTime? bisDatum { get; set; }

    [MaxLength(6)]
    [Column(TypeName = "VARCHAR(6) NULL")]
    public string? BuchSt { get; set; }
    /// <summary>
    /// DMBetrag is a double, while the other amounts are decimals mapped to MONEY, which keeps four
    /// decimal places. Converting a double to a decimal can carry binary rounding into the result.
    /// </summary>
    public double? DMBetrag { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? DTA_Betrag { get; set; }

    /// <summary>
    /// CHAR(10) is fixed-width, so shorter values come back padded with trailing spaces. Trim them
    /// before comparing in code.
    /// </summary>
    [MaxLength(10)]
    [Column(TypeName = "CHAR(10) NULL")]
    public string? EingabeEntgeltArt { get; set; }

    [MaxLength(10)]
    [Column(TypeName = "CHAR(10) NULL")]
    public string? EntgeltArt { get; set; }

    [MaxLength(15)]
    [Column(TypeName = "VARCHAR(15) NULL")]
    public string? ErfassNr { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? EUROBetrag { get; set; }
    public int Fallnr { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "CHAR(2) NULL")]
    public string? HaBe { get; set; }
    public short? InputEURO { get; set; }
    public int lfdNr { get; set; }

    [Column(TypeName = "MONEY")]
    public decimal? ORG_Betrag { get; set; }

    [MaxLength(30)]
    [Column(TypeName = "VARCHAR(30) NULL")]
    public string? RechnungsNr { get; set; }

    [MaxLength(10)]
    [Column(TypeName = "CHAR(10) NULL")]
    public string? Typ { get; set; }
    public DateTime? vonDatum { get; set; }
    
    /// <summary>
    /// Case is nullable and stays null when the related case row has not been loaded.
    /// </summary>
    public virtual tEvraraCase? Case { get; set; }
}
