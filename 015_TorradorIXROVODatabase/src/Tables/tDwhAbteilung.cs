/*
 * Maps one row attached to a case: the four key_ string and year columns repeat the key columns of
 * tDwhFall, and key_LfdNr adds a short sequence value per row. All other columns are nullable and
 * hold two dates, three code texts and a fractional figure.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tDwhAbteilung
{
    /// <summary>
    /// CHAR columns are fixed width, so SQL Server pads a shorter value with trailing spaces when
    /// it is stored.
    /// </summary>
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

    public DateTime? DatumZugang { get; set; }

    public DateTime? DatumAbgang { get; set; }

    [MaxLength(4)]
    [Column(TypeName = "CHAR(4) NULL")]
    public string? Abt { get; set; }

    [MaxLength(20)]
    [Column(TypeName = "VARCHAR(20) NULL")]
    public string? AbtCodeIntern { get; set; }

    [MaxLength(20)]
    [Column(TypeName = "VARCHAR(20) NULL")]
    public string? Station { get; set; }

    public double? VerteilungBelegungstageAbg { get; set; }

    /// <summary>
    /// This is the only navigation among the tDwh row classes. Being virtual, it can be lazy-loaded
    /// when proxies are enabled; otherwise it stays null until it is loaded or included.
    /// </summary>
    public virtual tDwhFall? DwhFall { get; set; }
}
