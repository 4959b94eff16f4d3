/*
 * Holds a mail subject, which is required and capped at 500 characters, for one document, and
 * reaches attachments and recipients through separate link collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraMailMetadata
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// This is non-nullable and required, so every metadata row must point to a document,
        /// unlike an attachment, whose DocumentId is optional.
        /// </summary>
        [Required]
        [ForeignKey(nameof(tEvraraDocument))]
        public int DocumentID { get; set; }

        [Required]
        [StringLength(500)]
        public string Subject { get; set; }

        public virtual tEvraraDocument tEvraraDocument { get; set; }

        public virtual ICollection<tEvraraMailMetaData_Attachments> MetaData_Attachments { get; set; }

        public virtual ICollection<tEvraraMailMetaData_Recipients> MetaData_Recipients { get; set; }
    }
}
