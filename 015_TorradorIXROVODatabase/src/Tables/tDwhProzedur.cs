/*
 * Maps one row per case entry, keyed by the shared five key_ columns. It carries an 11-character
 * code, two short code columns and an optional date, with no navigation to tDwhFall.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tDwhProzedur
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

    [MaxLength(11)]
    [Column(TypeName = "CHAR(11) NULL")]
    public string? Prozedur { get; set; }

    [MaxLength(2)]
    [Column(TypeName = "CHAR(2) NULL")]
    public string? ProzArt { get; set; }

    [MaxLength(1)]
    [Column(TypeName = "CHAR(1) NULL")]
    public string? ProzLokalisation { get; set; }

    /// <summary>
    /// Nullable, so a row can be saved with no date at all.
    /// </summary>
    public DateTime? ProzDatum { get; set; }
}
