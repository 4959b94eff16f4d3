/*
 * Maps a REC segment row that AMBO links one-to-one through its required RecSegmentId. The row is
 * also reachable from RECH, ZAAO and ZAHL navigations, with no key column on this side. It stores
 * five required and five optional text fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.IXROVO.Database.Tables._301.Messages;

namespace Torrador.IXROVO.Database.Tables._301.Segments;

public class tEvrara301SegmentREC : tEvraraAbstractGuidTable
{

    public virtual tEvrara301AMBO AMBO { get; set; }

    public virtual tEvrara301RECH RECH { get; set; }

    public virtual tEvrara301ZAAO ZAAO { get; set; }

    public virtual tEvrara301ZAHL ZAHL { get; set; }

    #region Properties
    [StringLength(20)]
    [Required]
    public string Rechnungsnummer_01 { get; set; }

    [StringLength(8)]
    [Required]
    public string Rechnungsdatum_02 { get; set; }

    [StringLength(2)]
    [Required]
    public string Rechnungsart_03 { get; set; }

    [StringLength(8)]
    [Required]
    public string TagDesZugangs_04 { get; set; }

    /// <summary>
    /// The amount is kept as a string of at most 10 characters, not as a number, so any arithmetic
    /// needs parsing first.
    /// </summary>
    [StringLength(10)]
    [Required]
    public string Rechnungsbetrag_05 { get; set; }

    /// <summary>
    /// The fields from here on lack [Required] and may be null.
    /// </summary>
    [StringLength(9)]
    public string DebitorenKontonrDesKrankenhauses_06 { get; set; }

    [StringLength(20)]
    public string ReferenznummerDesKrankenhauses_07 { get; set; }

    [StringLength(9)]
    public string IKDesKrankenhausesFuerZahlungsweg_08 { get; set; }

    [StringLength(8)]
    public string Honorarsumme_09 { get; set; }

    [StringLength(8)]
    public string Pauschale_10 { get; set; }
    #endregion Properties
}
