/*
 * Maps one row per case entry, keyed by the shared five key_ columns. It holds an optional type
 * text, a count, an amount and a one-character flag, with no navigation to tDwhFall.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tDwhEntgeltAbg
{
    [MaxLength(9)]
    [Column(TypeName = "CHAR(9) NOT NULL")]
    public required string key_Ik { get; set; }

    public short key_EntlJahr { get; set; }

    [MaxLength(20)]
    [Column(TypeName = "CHAR(20) NOT NULL")]
    public required string key_EntlStandort { get; set; }

    [MaxLength(50)]
    [Column(TypeName = "VARCHAR(50) NOT NULL")]
    public required string key_FallNr { get; set; }

    public short key_LfdNr { get; set; }

    [MaxLength(15)]
    [Column(TypeName = "VARCHAR(15) NULL")]
    public string? EntgArt { get; set; }

    public int? EntgAnzahl { get; set; }

    /// <summary>
    /// SQL Server MONEY keeps four decimal places, so a decimal with more fractional digits is
    /// rounded when saved.
    /// </summary>
    [Column(TypeName = "MONEY")]
    public decimal? EntgBetrag { get; set; }

    [MaxLength(1)]
    [Column(TypeName = "CHAR(1) NULL")]
    public string? EntgTyp { get; set; }
}
