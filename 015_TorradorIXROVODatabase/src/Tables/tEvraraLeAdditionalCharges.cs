/*
 * Stored with an int key and four string ids, each capped at 100 characters by MaxLength. The
 * charge key and text have no length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Additional charge (ZE) of an LE-portal process.
/// </summary>
public class tEvraraLeAdditionalCharges
{
    [Key]
    public int ID { get; set; }

    [MaxLength(100)]
    public string MandantOrganisationId { get; set; }

    [MaxLength(100)]
    public string TeilnehmerOrganisationId { get; set; }

    [MaxLength(100)]
    public string VorgangsId { get; set; }

    [MaxLength(100)]
    public string ObjectId { get; set; }

    /// <summary>
    /// ZeKey and ZeText carry no MaxLength, unlike the four id columns above.
    /// </summary>
    public string ZeKey { get; set; }

    public string ZeText { get; set; }
}
