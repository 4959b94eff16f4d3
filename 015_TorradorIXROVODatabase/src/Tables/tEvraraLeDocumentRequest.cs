/*
 * Holds one document request per int Id, with nullable organisation, process, title, code and
 * Erlaeuterung fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeDocumentRequest
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Every string here is capped at 256 characters except DocumentType, which takes 10. A
        /// 256-character value therefore fits any field but that one.
        /// </summary>
        [MaxLength(256)]
        public string? ObjectId { get; set; }

        [MaxLength(256)]
        public string? MandantOrganisationId { get; set; }

        [MaxLength(256)]
        public string? TeilnehmerOrganisationId { get; set; }

        [MaxLength(256)]
        public string? VorgangsId { get; set; }

        [MaxLength(256)]
        public string? DocumentTitle { get; set; }

        /// <summary>
        /// Much shorter than the 50-character DocumentType in tEvraraLeDocumentType, so not every type
        /// value fits here.
        /// </summary>
        [MaxLength(10)]
        public string? DocumentType { get; set; }

        /// <summary>
        /// ClassCode, TypeCode and EventCodeList each sit beside a matching ...Text field with the
        /// same 256-character cap.
        /// </summary>
        [MaxLength(256)]
        public string? ClassCode { get; set; }

        [MaxLength(256)]
        public string? ClassCodeText { get; set; }

        [MaxLength(256)]
        public string? TypeCode { get; set; }

        [MaxLength(256)]
        public string? TypeCodeText { get; set; }

        [MaxLength(256)]
        public string? EventCodeList { get; set; }

        [MaxLength(256)]
        public string? EventCodeListText { get; set; }

        [MaxLength(256)]
        public string? Erlaeuterung { get; set; }
    }
}
