/*
 * Maps one row per case entry, keyed by the same five key_ columns as the other tDwh rows. Unlike
 * tDwhAbteilung it declares no navigation to tDwhFall, so a row is tied to its case only by
 * matching key values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tDwhDiagnose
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

    /// <summary>
    /// A code shorter than 20 characters is stored padded with trailing spaces, because the column
    /// is CHAR.
    /// </summary>
    [MaxLength(20)]
    [Column(TypeName = "CHAR(20) NULL")]
    public string? Diagnose { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "CHAR(2) NULL")]
    public string? DiagnArt { get; set; }

    [MaxLength(1)]
    [Column(TypeName = "CHAR(1) NULL")]
    public string? DiagnLokalisation { get; set; }
}
