using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The tEvraraLeDocumentType Table
    /// </summary>
    public class tEvraraLeDocumentType
    {
        /// <summary>
        /// Both type and description are required, so rows cannot be built without them.
        /// </summary>
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// Limited to 50 characters, wider than the 10 allowed for DocumentType in
        /// tEvraraLeDocumentRequest.
        /// </summary>
        [MaxLength(50)]
        public required string DocumentType { get; set; }

        public required string Description { get; set; }
        public int MainDocumentType { get; set; }
    }
}
