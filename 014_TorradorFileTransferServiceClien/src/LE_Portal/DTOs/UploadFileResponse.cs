using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    /// <summary>
    /// DTO response for upload files to le.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UploadFileResponse
    {
        /// <summary>
        /// Indicates if the upload has been successful.
        /// </summary>
        [JsonProperty("success", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }

        /// <summary>
        /// List containing the sucessfully uploaded files.
        /// </summary>
        [JsonProperty("updatedFiles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Torrador.FileTransfer.Service.Client.File.DTOs.UploadedFile> UpdatedFiles { get; set; }

        /// <summary>
        /// Convert to JSON.
        /// </summary>
        public string ToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());

        /// <summary>
        /// Convert From JSON.
        /// </summary>
        public static UploadFileResponse FromJson(string data) => Newtonsoft.Json.JsonConvert.DeserializeObject<UploadFileResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
    }
}
