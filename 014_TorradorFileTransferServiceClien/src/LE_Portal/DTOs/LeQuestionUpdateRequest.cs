using System;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    /// <summary>
    /// DTO LE Question Update Request.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v12.0.0.0))")]
    public class LeQuestionUpdateRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeQuestionUpdateRequest"/> class.
        /// </summary>
        public LeQuestionUpdateRequest(int updatingUserId)
        {
            this.UpdatingUserId = updatingUserId;
        }

        /// <summary>
        /// Updating User Id.
        /// </summary>
        [JsonProperty("updatingUserId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int UpdatingUserId { get; set;}

        [JsonProperty("ablehnungsgrund", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public LeInspectionReasonOfRejection Ablehnungsgrund { get; set; }

        [JsonProperty("antwortTerminDreiBegruendung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AntwortTerminDreiBegruendung { get; set; }

        [JsonProperty("antwortTerminEinsBegruendung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AntwortTerminEinsBegruendung { get; set; }

        [JsonProperty("antwortTerminZweiBegruendung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AntwortTerminZweiBegruendung { get; set; }

        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

        [JsonProperty("antwortTerminDreiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? AntwortTerminDreiDat { get; set; }

        [JsonProperty("antwortTerminEinsDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? AntwortTerminEinsDat { get; set; }

        [JsonProperty("antwortTerminZweiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? AntwortTerminZweiDat { get; set; }

        [JsonProperty("terminDreiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? TerminDreiDat { get; set; }

        [JsonProperty("terminEinsDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? TerminEinsDat { get; set; }

        [JsonProperty("terminZweiDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? TerminZweiDat { get; set; }

        [JsonProperty("ergebnisTerminZwei", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ErgebnisTerminZwei { get; set; }

        [JsonProperty("ergebnisTerminEins", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ErgebnisTerminEins { get; set; }

        [JsonProperty("ergebnisTerminDrei", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ErgebnisTerminDrei { get; set; }

        /// <summary>
        /// Convert to JSON.
        /// </summary>
        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());

        /// <summary>
        /// Convert From JSON.
        /// </summary>
        public static LeQuestionUpdateRequest FromJson(string data) =>
            JsonConvert.DeserializeObject<LeQuestionUpdateRequest>(data, new JsonSerializerSettings());
    }
}
