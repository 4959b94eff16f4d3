/*
 * Maps a ZPR segment row reachable from ZAAO or ZAHL messages, with no key column on this side,
 * storing two required and two optional text fields.
 */
using System.ComponentModel.DataAnnotations;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentZPR : tEvraraAbstractGuidTable
{

    public virtual tEvrara301ZAAO ZAAO { get; set; }

    public virtual tEvrara301ZAHL ZAHL { get; set; }

    #region Properties
    [StringLength(10)]
    [Required]
    public string RechnungsbetragZurZahlungAngewiesen_01 { get; set; }

    [StringLength(2)]
    [Required]
    public string Pruefungsvermerk_02 { get; set; }

    /// <summary>
    /// These two fields may be null, and their amounts are kept as strings of up to eight
    /// characters.
    /// </summary>
    [StringLength(8)]
    public string HonorarsummeNeuBerechnet_03 { get; set; }

    [StringLength(8)]
    public string PauschaleNeuBerechnet_04 { get; set; }
    #endregion Properties
}
