/*
 * Holds the data shapes exchanged with the Worker's file API, with no logic of their own. Document
 * carries the metadata of one stored document and can nest mail details through MailMetadata and
 * MailAttachment. UploadedFile, UploadedMailAttachment and SendMdMessageResponse report the
 * outcome of a call as a Success flag plus an ErrorMessage. DocumentType groups its DocumentKind
 * entries, and only HasChangesByUserInput is kept out of JSON by Newtonsoft's JsonIgnore.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.File.DTOs
{
    // Client copies of the Worker's file models (012 Api.Models), in the shape this library uses.

    public class Document
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// AttachedOn is nullable, but AttachedBy is a plain int and reads 0 when the JSON carries
        /// no value for it.
        /// </summary>
        public DateTime? AttachedOn { get; set; }
        public int AttachedBy { get; set; }
        public string AttachedByUserName { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DocumentId is a string here, while MailAttachment.DocumentId and
        /// MailMetadata.AttachmentIDs are ints, so ids moved between these types need converting.
        /// </summary>
        public string DocumentId { get; set; }
        public string CaseIdHospital { get; set; }
        /// <summary>
        /// Size is a nullable int. DataSizeKb is a separate, already formatted string, and nothing
        /// in this type computes it from Size.
        /// </summary>
        public int? Size { get; set; }
        public string DataSizeKb { get; set; }
        public int? FolderId { get; set; }
        /// <summary>
        /// The Is... flags are independent bools: nothing here keeps them mutually exclusive, and
        /// each reads false when absent from the JSON.
        /// </summary>
        public bool IsINKA { get; set; }
        public bool IsKAIN { get; set; }
        public bool IsMBEG { get; set; }
        public bool IsANFM { get; set; }
        public bool IsImportedINKA { get; set; }
        public bool IsLE { get; set; }
        public bool IsPhoneNotice { get; set; }
        public bool IsEmail { get; set; }
        public bool IsConfidential { get; set; }
        public bool IsQUAMERA { get; set; }
        public bool IsScan { get; set; }
        public string FilePath { get; set; }
        public int CaseIdImport { get; set; }
        public string ViewedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string MBEGComment { get; set; }
        /// <summary>
        /// Has no initial value, so it can be null after deserialization, and so can each of its
        /// lists.
        /// </summary>
        public MailMetadata MailMetadata { get; set; }
        public int? ModifiedBy { get; set; }

        /// <summary>
        /// Set when the user changed the document here and it is only cached so far.
        /// </summary>
        [JsonIgnore]
        public bool HasChangesByUserInput { get; set; }
    }

    /// <summary>
    /// The recipient lists and AttachmentIDs stay null unless they are set or present in the JSON;
    /// Attachments holds full attachment objects alongside those bare ids.
    /// </summary>
    public class MailMetadata
    {
        public IList<string> RecipientsTo { get; set; }
        public IList<string> RecipientsCc { get; set; }
        public IList<string> RecipientsBcc { get; set; }
        public string Subject { get; set; }
        public IList<int> AttachmentIDs { get; set; }
        public IList<MailAttachment> Attachments { get; set; }
    }

    public class MailAttachment
    {
        public string Path { get; set; }
        public string Filename { get; set; }
        public bool IsFileSystem { get; set; }
        public int DocumentId { get; set; }
        /// <summary>
        /// Nests a whole Document next to the int DocumentId; this type does not keep the two in
        /// step.
        /// </summary>
        public Document ComplaintDocument { get; set; }
    }

    /// <summary>
    /// Result of an upload: Success and ErrorMessage describe the call, and the other members
    /// describe the stored file. MailAttachments may be null.
    /// </summary>
    public class UploadedFile
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string DocumentId { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentDescription { get; set; }
        public string FileLocation { get; set; }
        public string AttachedByUserName { get; set; }
        public string UpdatedByUserName { get; set; }
        public string DataSizeKb { get; set; }
        public ICollection<MailAttachment> MailAttachments { get; set; }
    }

    public class UploadedMailAttachment
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public int? AttachmentId { get; set; }
    }

    /// <summary>
    /// SendMDMessage returns only this outcome flag and message, with no data of its own.
    /// </summary>
    public class SendMdMessageResponse
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Nothing in these types ties DocumentKind.MainDocumentType to DocumentType.TypeId; both are
    /// nullable ints, and any matching between them is left to the caller.
    /// </summary>
    public class DocumentType
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? TypeId { get; set; }
        public IList<DocumentKind> DocumentKinds { get; set; }
    }

    public class DocumentKind
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? MainDocumentType { get; set; }
    }
}
