/*
 * Stores one attachment record keyed by ID, with its original path, storage path and file name. It
 * can be linked to a document and is joined to mail metadata through the link table's collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraMailAttachments
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// The required modifier makes callers set these three properties when they create an
        /// instance.
        /// </summary>
        public required string OriginalPath { get; set; }

        [StringLength(300)]
        public required string FileName { get; set; }

        public required string StoragePath { get; set; }

        [StringLength(50)]
        public string MD5Hash { get; set; }

        public long? DataSize { get; set; }

        public bool? IsComplaint { get; set; }

        [ForeignKey(nameof(tEvraraDocument))]
        public int? DocumentId { get; set; }

        public virtual tEvraraDocument tEvraraDocument { get; set; }

        public virtual ICollection<tEvraraMailMetaData_Attachments> MetaData_Attachments { get; set; }
    }
}
