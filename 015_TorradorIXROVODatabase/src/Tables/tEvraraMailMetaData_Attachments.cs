/*
 * Link row that pairs one mail metadata record with one attachment, so each side can reach many of
 * the other.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraMailMetaData_Attachments
    {
        [Required]
        public int MailMetadataID { get; set; }

        [Required]
        public int AttachmentId { get; set; }

        public virtual tEvraraMailMetadata tEvraraMailMetadata { get; set; }

        public virtual tEvraraMailAttachments tEvraraMailAttachment { get; set; }
    }
}
