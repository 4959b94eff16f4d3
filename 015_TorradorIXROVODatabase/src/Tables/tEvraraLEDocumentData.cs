using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// Stores one document's content, either as a path, as raw bytes, or both; neither is required
    /// by the schema.
    /// </summary>
    public class tEvraraLEDocumentData : tEvraraAbstractBaseTable
    {
        /// <summary>
        /// Non-null default keeps the column non-nullable while new instances start empty.
        /// </summary>
        [MaxLength(100)]
        public string DocumentId { get; set; } = string.Empty;

        public string? DocumentPath { get; set; }

        public byte[]? DocumentData { get; set; }

        // A document that the hospital stored for a process itself (the Worker's api/LePortal
        // routes): its name, content type and size, the process (tEvraraLEProcess.DataGuid) and
        // the recipient.
        public string? DocumentName { get; set; }
        public string? ContentType { get; set; }
        public long? Length { get; set; }
        public string? VorgangsUid { get; set; }
        public int? ReceipientID { get; set; }

        /// <summary>
        /// How far a document is attached to its process.
        /// </summary>
        public enum Attach
        {
            InProcess = 0,
            Completed = 1
        }

        /// <summary>
        /// The recipient of a document as the API hands it on; no recipient stays null.
        /// </summary>
        public static int? SetDocumentReciever(int? receipientId) => receipientId;

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? LEPortalStatus { get; set; }

        public int? DeletedBy { get; set; }

    }
}
