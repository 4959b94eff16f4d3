/*
 * Maps a REL segment row that may hang off a SAMU message through the nullable SamuMessageId and
 * stores six required text fields, each capped by [StringLength].
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;
public class tEvrara301SegmentREL : tEvraraAbstractGuidTable
{

    /// <summary>
    /// A null SamuMessageId leaves the row unattached, and the SAMU navigation then stays null.
    /// </summary>
    [ForeignKey("SAMU")]
    public Guid? SamuMessageId { get; set; }
    public virtual tEvrara301SAMU SAMU { get; set; }

    #region Properties
    [StringLength(20)]
    [Required]
    public string Rechnungsnummer_01 { get; set; }

    [StringLength(10)]
    [Required]
    public string Rechnungsbetrag_02 { get; set; }

    [StringLength(2)]
    [Required]
    public string Rechnungsart_03 { get; set; }

    /// <summary>
    /// Both amounts here are 10-character strings, so comparing them needs parsing, because string
    /// order differs from numeric order: "9" sorts after "10".
    /// </summary>
    [StringLength(10)]
    [Required]
    public string RechnungsbetragZurZahlungAngewiesen_04 { get; set; }

    [StringLength(10)]
    [Required]
    public string DavonVerwendeterBetragFuerAufrechnung_05 { get; set; }

    [StringLength(15)]
    [Required]
    public string KHInternesKennzeichenDesVersicherten_06 { get; set; }
    #endregion Properties
}
