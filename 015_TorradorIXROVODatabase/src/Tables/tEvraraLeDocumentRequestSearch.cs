using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The tEvraraLeDocumentRequestSearch Table
    /// </summary>
    public class tEvraraLeDocumentRequestSearch
    {
        /// <summary>
        /// The organisation and process ids are capped at 100 here, below the 256 used in
        /// tEvraraLeDocumentRequest.
        /// </summary>
        [MaxLength(100)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(100)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(100)]
        public string? VorgangsId { get; set; }

        public string? DocumentArt { get; set; }

        public string? DocumentType { get; set; }

        public string? Erlaeuterung { get; set; }

        /// <summary>
        /// Key is declared after most columns; only the attribute, not the position, makes it the
        /// primary key.
        /// </summary>
        [Key]
        public int ID { get; set; }
        public string? ObjectId { get; set; }
    }
}
