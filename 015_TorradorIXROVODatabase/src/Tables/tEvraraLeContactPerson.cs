/*
 * Stored with an int key and four string ids, each capped at 100 characters by MaxLength. Name,
 * email, phone and fax are uncapped.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Contact person of an LE-portal process.
/// </summary>
public class tEvraraLeContactPerson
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
    /// Name, Email, Telefon and Fax carry no MaxLength, unlike the four id columns above.
    /// </summary>
    public string Name { get; set; }

    public string Email { get; set; }

    public string Telefon { get; set; }

    public string Fax { get; set; }
}
