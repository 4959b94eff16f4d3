using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    using Torrador.FileTransfer.Service.Client.File.DTOs;

    #pragma warning disable // Disable all warnings

    /// <summary>
    /// LE_Dokument
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LeDocument 
    {
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }
        
        [JsonProperty("processCreateDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ProcessCreateDate { get; set; }
        
        [JsonProperty("documentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DocumentType { get; set; }
        
        [JsonProperty("documentTypeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTypeName { get; set; }
        
        [JsonProperty("documentTypeDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTypeDescription { get; set; }
        
        [JsonProperty("DocumentKindID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int DocumentKindID { get; set; }
        
        [JsonProperty("documentKindName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentKindName { get; set; }
        
        [JsonProperty("documentKindDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentKindDescription { get; set; }
        
        [JsonProperty("documentKindMainType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int DocumentKindMainType { get; set; }
        
        [JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }
        
        [JsonProperty("attachedOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AttachedOn { get; set; }
        
        [JsonProperty("attachedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? AttachedBy { get; set; }
        
        [JsonProperty("attachedByUserName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AttachedByUserName { get; set; }
        
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
        
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [JsonProperty("documentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentId { get; set; }
        
        [JsonProperty("size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Size { get; set; }
        
        [JsonProperty("dataSizeKb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DataSizeKb { get; set; }
        
        [JsonProperty("ursprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ursprung { get; set; }
        
        [JsonProperty("filePath", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FilePath { get; set; }
        
        [JsonProperty("caseIdHospital", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CaseIdHospital { get; set; }
        
        [JsonProperty("folderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? FolderId { get; set; }
        
        [JsonProperty("uploadedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? UploadedBy { get; set; }
        
        [JsonProperty("uploadedByUserName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UploadedByUserName { get; set; }
        
        [JsonProperty("uploadedOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? UploadedOn { get; set; }
        
        [JsonProperty("isNew", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsNew { get; set; }
        
        [JsonProperty("isScan", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsScan { get; set; }
        
        [JsonProperty("isUserAttached", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsUserAttached { get; set; }
        
        [JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }
        
        [JsonProperty("uploadState", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UploadState { get; set; }
        
        [JsonProperty("vorgangsTyp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsTyp { get; set; }
        
        [JsonProperty("externeVorgangsNummer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExterneVorgangsNummer { get; set; }
        
        [JsonProperty("mimeType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MimeType { get; set; }
        
        [JsonProperty("isINKA", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsINKA { get; set; }
        
        [JsonProperty("isKAIN", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsKAIN { get; set; }
        
        [JsonProperty("isLE", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsLE { get; set; }
        
        [JsonProperty("isPlaceholder", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsPlaceholder { get; set; }
        
        [JsonProperty("isImportedINKA", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsImportedINKA { get; set; }
        
        [JsonProperty("isLeViewed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsLeViewed { get; set; }
        
        [JsonProperty("acknowledgedOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? AcknowledgedOn { get; set; }
        
        [JsonProperty("archivedOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ArchivedOn { get; set; }
        
        [JsonProperty("kdlTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? KdlTypeId { get; set; }
        
        [JsonProperty("kdlDocumentTitle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KdlDocumentTitle { get; set; }
        
        [JsonProperty("document_Title_extension", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Document_Title_extension { get; set; }
        
        [JsonProperty("kdlDocumentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KdlDocumentType { get; set; }
        
        [JsonProperty("classCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCode { get; set; }
        
        [JsonProperty("classCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCodeText { get; set; }
        
        [JsonProperty("typeCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCode { get; set; }
        
        [JsonProperty("typeCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCodeText { get; set; }
        
        [JsonProperty("eventCodeList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeList { get; set; }
        
        [JsonProperty("eventCodeListText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeListText { get; set; }
        
        [JsonProperty("kdlTypeExtId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KdlTypeExtId { get; set; }
        
        [JsonProperty("modifiedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ModifiedBy { get; set; }


        public string ToJson() {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings { });
        }

        public static LeDocument FromJson(string data) {
            return JsonConvert.DeserializeObject<LeDocument>(data, new JsonSerializerSettings { });
        }

        public bool HasChangesByUserInput { get; set; }

        [JsonProperty("lifeCycleStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LeDocumentLifeCycleStatus LifeCycleStatus { get; set; }
    }
}
