/*
 * Entity row for one QUAMERA archive transfer, keyed by the integer ID. It holds free-text
 * Direction and Status values and the archive metadata of the document.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// A document to move to (upload) or from (download) the QUAMERA archive.
/// </summary>
public class tEvraraQUAMERATransfer
{
    [Key]
    public int ID { get; set; }

    public string Direction { get; set; }

    public string Status { get; set; }

    public string NLFD { get; set; }

    public string PAT_NR { get; set; }

    public string AUFN_NR { get; set; }

    public string ABT { get; set; }

    public string DNUMMER { get; set; }

    public string DOCUMENTCREATOR { get; set; }

    public DateTime DOCUMENTCREATIONDATE { get; set; }

    public bool PATIENTARCHIV { get; set; }

    public bool OBJEKTARCHIV { get; set; }

    /// <summary>
    /// DocumentID is nullable, so a transfer row can exist without a linked tEvraraDocument; the
    /// ForeignKey attribute binds this column to the navigation below.
    /// </summary>
    [ForeignKey(nameof(tEvraraDocument))]
    public int? DocumentID { get; set; }

    public virtual tEvraraDocument tEvraraDocument { get; set; }
}
