/*
 * Recipient mail address, linked to mail metadata through tEvraraMailMetaData_Recipients join
 * rows.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraMailRecipients
{
    [Key]
    public int ID { get; set; }

    public string MailAddress { get; set; }

    public virtual ICollection<tEvraraMailMetaData_Recipients> MetaData_Recipients { get; set; }
}
