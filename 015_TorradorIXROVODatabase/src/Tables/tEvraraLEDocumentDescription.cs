/*
 * Describes one stored document as a row built on tEvraraAbstractBaseTable. The documentId string
 * and the required VorgangsId link it to other rows. Every other field is nullable, so any
 * description, date, flag or id may be absent.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLEDocumentDescription : tEvraraAbstractBaseTable
	{
        /// <summary>
        /// Capped at 100 characters, the same as DocumentId in tEvraraLEDocumentData, so values from
        /// one column always fit the other.
        /// </summary>
        [MaxLength(100)]
        public string documentId { get; set; } = string.Empty;

        public DateTime? ArchiviertAm { get; set; }
		public string? ClassCode { get; set; }
		public string? ClassCodeText { get; set; }
		public string? TypeCode { get; set; }
		public string? TypeCodeText { get; set; }
		public string? Document_Title_extension { get; set; }
		public string? EventCodeList { get; set; }
		public string? EventCodeListText { get; set; }
		public DateTime? QuittiertAm { get; set; }
		public DateTime? ExportTime { get; set; }
		public int? ComplaintID { get; set; }
		public DateTime? CreateDate { get; set; }
		public bool? Deletable { get; set; }
		public string? DocumentDescription { get; set; }
		public int? DocumentKind { get; set; }
		public string? DocumentName { get; set; }
		public int? DocumentOrder { get; set; }
		public int? DocumentSize { get; set; }
		public int? DocumentType { get; set; }

		/// <summary>
		/// Apart from the two 100-character ids, the only length caps are 255 on Filelocation,
		/// Fingerprint, GroupId and Ursprung, 100 on MimeType and 15 on OriginalFileExtension.
		/// Strings such as ClassCode, DocumentName or OriginalFileName have no cap.
		/// </summary>
		[MaxLength(255)]
		public string? Filelocation { get; set; }

		[MaxLength(255)]
		public string? Fingerprint { get; set; }
		public int? FolderID { get; set; }
		public bool? Fristgerecht { get; set; }

		[MaxLength(255)]
		public string? GroupId { get; set; }
		public bool? IsCompressed { get; set; }

		[MaxLength(100)]
		public string? MimeType { get; set; }

		/// <summary>
		/// At most 15 characters, so a 15-character extension fits exactly and a 16th character is
		/// over the cap.
		/// </summary>
		[MaxLength(15)]
		public string? OriginalFileExtension { get; set; }
		public string? OriginalFileName { get; set; }
		public int? UploadBy { get; set; }
		public DateTime? UploadedOn { get; set; }

		[MaxLength(255)]
		public string? Ursprung { get; set; }

		/// <summary>
		/// Because it is required, every object initializer must set VorgangsId, so a description
		/// cannot be built without one. It has the same 100-character cap as documentId.
		/// </summary>
		[MaxLength(100)]
		public required string VorgangsId { get; set; }
		public bool? IsScan { get; set; }
		public bool? IsUserAttached { get; set; }
		public int? KdlTypeId { get; set; }
		public string? KdlTypeExtId { get; set; }
		public int? DeletedBy { get; set; }
		public int? ModifiedBy { get; set; }
	}
}
