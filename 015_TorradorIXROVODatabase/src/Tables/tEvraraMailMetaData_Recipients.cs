using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Join row between mail metadata and recipients; the key is configured in OnModelCreating.
/// </summary>
public class tEvraraMailMetaData_Recipients
{
    [Required]
    public int MailMetadataID { get; set; }

    [Required]
    public int RecipientId { get; set; }

    public RecipientType RecipientType { get; set; }

    public virtual tEvraraMailMetadata tEvraraMailMetadata { get; set; }

    public virtual tEvraraMailRecipients tEvraraMailRecipients { get; set; }
}
