namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LicenseUploadResponseDTO 
    {
        [Newtonsoft.Json.JsonProperty("ablaufdatum", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset Ablaufdatum { get; set; }

        [Newtonsoft.Json.JsonProperty("adminEMailAdresse", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string AdminEMailAdresse { get; set; }

        [Newtonsoft.Json.JsonProperty("apiClientId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ApiClientId { get; set; }

        [Newtonsoft.Json.JsonProperty("apiClientSecret", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ApiClientSecret { get; set; }

        [Newtonsoft.Json.JsonProperty("erneuerungsFrist", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset ErneuerungsFrist { get; set; }

        [Newtonsoft.Json.JsonProperty("erstelltAm", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset ErstelltAm { get; set; }

        [Newtonsoft.Json.JsonProperty("hauptAttributWert", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string HauptAttributWert { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [Newtonsoft.Json.JsonProperty("licenseData", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string LicenseData { get; set; }

        [Newtonsoft.Json.JsonProperty("lizenzGegenstand", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string LizenzGegenstand { get; set; }

        [Newtonsoft.Json.JsonProperty("lizenzNehmer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LizenzNehmer { get; set; }

        [Newtonsoft.Json.JsonProperty("md5Checksumme", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Md5Checksumme { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static LicenseUploadResponseDTO? FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LicenseUploadResponseDTO>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
