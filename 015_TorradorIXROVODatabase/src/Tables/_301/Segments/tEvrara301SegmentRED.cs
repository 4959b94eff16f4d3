/*
 * Maps a RED segment row linked to a SAMU message through the nullable SamuMessageId and reachable
 * from ZGUT without a key column here. It keeps invoice fields as length-capped strings, four of
 * them required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentRED : tEvraraAbstractGuidTable
{

    [ForeignKey("SAMU")]
    public Guid? SamuMessageId { get; set; }
    public virtual tEvrara301SAMU SAMU { get; set; }

    public virtual tEvrara301ZGUT ZGUT { get; set; }

    #region Properties
    [StringLength(20)]
    [Required]
    public string Rechnungsnummer_01 { get; set; }

    [StringLength(8)]
    [Required]
    public string GutschriftsRueckforderungsdatum_02 { get; set; }

    /// <summary>
    /// The amount stays as text of up to 10 characters; EF Core uses [StringLength] as the column's
    /// maximum length, and validation rejects longer values.
    /// </summary>
    [StringLength(10)]
    [Required]
    public string GutschriftsRueckforderungsbetrag_03 { get; set; }

    [StringLength(30)]
    public string ReferenznummerDerKrankenkasse_04 { get; set; }

    [StringLength(2)]
    [Required]
    public string Rechnungsart_05 { get; set; }

    [StringLength(10)]
    public string RechnungsbetragZurZahlungAngewiesen_06 { get; set; }

    [StringLength(15)]
    public string KHInternesKennzeichenDesVersicherten_07 { get; set; }

    [StringLength(9)]
    public string IKDesKrankenhausesFuerZahlungsweg_08 { get; set; }
    #endregion Properties
}
