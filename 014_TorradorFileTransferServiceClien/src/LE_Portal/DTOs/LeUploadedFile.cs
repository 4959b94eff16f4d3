using System;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    /// <summary>
    /// DTO Le uploaded files.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LeUploadedFile
    {
        /// <summary>
        /// Document Id of the uploaded File.
        /// </summary>
        [JsonProperty("documentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentId { get; set; }

        /// <summary>
        /// Document Path is the name of the uploaded File including path in LE-Portal.
        /// </summary>
        [JsonProperty("documentPath", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentPath { get; set; }

        [JsonProperty("documentDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentDescription { get; set; }

        [JsonProperty("fileLocation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileLocation { get; set; }

        /// <summary>
        /// Status in Le Portal Upload.
        /// </summary>
        [JsonProperty("lePortalStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LePortalStatus { get; set; }

        [JsonProperty("databaseId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int DatabaseId { get; set; }

        /// <summary>
        /// Purpose of uploading the file.
        /// </summary>
        [JsonProperty("vorgangsTyp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsTyp { get; set; }

        /// <summary>
        /// Name of the user who attached the file.
        /// </summary>
        [JsonProperty("attachedByUserName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AttachedByUserName { get; set; }

        /// <summary>
        /// Name of the user who updated the file.
        /// </summary>
        [JsonProperty("updatedByUserName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Size of the data in KB.
        /// </summary>
        [JsonProperty("dataSizeKb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DataSizeKb { get; set; }

        /// <summary>
        /// Convert to JSON.
        /// </summary>
        public string ToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());

        /// <summary>
        /// Convert From JSON.
        /// </summary>
        public static LeUploadedFile FromJson(string data) => Newtonsoft.Json.JsonConvert.DeserializeObject<LeUploadedFile>(data, new Newtonsoft.Json.JsonSerializerSettings());
    }
}
