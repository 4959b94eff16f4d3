/*
 * Extends Document with the metadata of one process document. This covers type and kind details,
 * class, type and event codes with their texts, upload and archive state, and coding list fields.
 * It only holds data and has no logic beyond its two constructors.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Newtonsoft.Json;
    using System;

    public class LeDocument : Document
    {
        /// <summary>
        /// Declared explicitly because the two-argument constructor would otherwise remove the
        /// default one. Object initializers and JSON deserialization rely on that default
        /// constructor.
        /// </summary>
        public LeDocument()
        {
        }

        /// <summary>
        /// An entry that carries only a date and the hospital case number (the Worker's list of
        /// accepted answer dates).
        /// </summary>
        public LeDocument(DateTime createDate, string caseIdHospital)
        {
            CreateDate = createDate;
            CaseIdHospital = caseIdHospital;
        }

        public string VorgangsId { get; set; }

        public int? DocumentType { get; set; }

        public DateTime? ProcessCreateDate { get; set; }

        /// <summary>
        /// Required.Default lets JSON leave this property out or send null without a
        /// deserialization error. TypeCode and Ursprung have the same setting.
        /// </summary>
        [JsonProperty(Required = Required.Default)]
        public string ClassCode { get; set; }

        public string ClassCodeText { get; set; }

        [JsonProperty(Required = Required.Default)]
        public string TypeCode { get; set; }

        public string TypeCodeText { get; set; }

        public string EventCodeList { get; set; }

        public string EventCodeListText { get; set; }

        public string Document_Title_extension { get; set; }

        public string DocumentTypeName { get; set; }

        public string DocumentTypeDescription { get; set; }

        public int? DocumentKindID { get; set; }

        public string DocumentKindName { get; set; }

        public string DocumentKindDescription { get; set; }

        public int? DocumentKindMainType { get; set; }

        public string FileName { get; set; }

        public DateTime? CreateDate { get; set; }

        [JsonProperty(Required = Required.Default)]
        public string Ursprung { get; set; }

        public int? UploadedBy { get; set; }

        public string UploadedByUserName { get; set; }

        public DateTime? UploadedOn { get; set; }

        /// <summary>
        /// Plain bools such as this one default to false when not set, while the nullable fields
        /// default to null.
        /// </summary>
        public bool IsNew { get; set; }

        public int? Id { get; set; }

        public string UploadState { get; set; }

        public string VorgangsTyp { get; set; }

        public string ExterneVorgangsNummer { get; set; }

        public bool IsPlaceholder { get; set; }

        public DateTime? ArchivedOn { get; set; }

        public DateTime? AcknowledgedOn { get; set; }

        public bool IsUserAttached { get; set; }

        public string MimeType { get; set; }

        public int? KdlTypeId { get; set; }

        public string KdlTypeExtId { get; set; }

        public string KdlDocumentTitle { get; set; }

        public string KdlDocumentType { get; set; }

        public bool IsLeViewed { get; set; }

        public int? ModifiedBy { get; set; }
    }
}
