namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class SCAN : DTOBASEOfNullableLong
    {
        [Newtonsoft.Json.JsonProperty("SLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("NLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("SDREHEN", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SDREHEN { get; set; }

        [Newtonsoft.Json.JsonProperty("MIMETYPE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MIMETYPE { get; set; }

        [Newtonsoft.Json.JsonProperty("DOKBEZLANG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKBEZLANG { get; set; }

        [Newtonsoft.Json.JsonProperty("DOKTITEL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKTITEL { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFABT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFABT { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFFREIDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFFREIDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFFREIZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFFREIZEIT { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFFREIPERSON", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFFREIPERSON { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFSORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFSORT { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFEREIGNISDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFEREIGNISDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SVERSANDERFDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SVERSANDERFDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SVERSANDPDFDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SVERSANDPDFDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("STHUMB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STHUMB { get; set; }

        [Newtonsoft.Json.JsonProperty("DMILZA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DMILZA { get; set; }

        [Newtonsoft.Json.JsonProperty("DMILZADATEINAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DMILZADATEINAME { get; set; }

        [Newtonsoft.Json.JsonProperty("DMILZADATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DMILZADATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SSCANDOKDAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SSCANDOKDAT { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFEDATEI", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFEDATEI { get; set; }

        [Newtonsoft.Json.JsonProperty("SFILM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SFILM { get; set; }

        [Newtonsoft.Json.JsonProperty("SBLIP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SBLIP { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFKONV", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFKONV { get; set; }

        [Newtonsoft.Json.JsonProperty("DOID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOID { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFBISZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFBISZEIT { get; set; }

        [Newtonsoft.Json.JsonProperty("SFARBMARKER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SFARBMARKER { get; set; }

        [Newtonsoft.Json.JsonProperty("HSM_DATE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? HSM_DATE { get; set; }

        [Newtonsoft.Json.JsonProperty("HSM_SHVZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HSM_SHVZ { get; set; }

        [Newtonsoft.Json.JsonProperty("SCHANGE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? SCHANGE { get; set; }

        [Newtonsoft.Json.JsonProperty("SCREATE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? SCREATE { get; set; }

        [Newtonsoft.Json.JsonProperty("OLFDMIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OLFDMIG { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFKONVERL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFKONVERL { get; set; }

        [Newtonsoft.Json.JsonProperty("HASH", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HASH { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFBISDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFBISDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFVONDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFVONDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("DLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("OLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("PLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("ALFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ALFD { get; set; }

        [Newtonsoft.Json.JsonProperty("BLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BLFD { get; set; }

        [Newtonsoft.Json.JsonProperty("SPFAD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPFAD { get; set; }

        [Newtonsoft.Json.JsonProperty("SDATNAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SDATNAME { get; set; }

        [Newtonsoft.Json.JsonProperty("SDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SFUNDORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SFUNDORT { get; set; }

        [Newtonsoft.Json.JsonProperty("SLOESCH", Required = Newtonsoft.Json.Required.Always)]
        public bool SLOESCH { get; set; }

        [Newtonsoft.Json.JsonProperty("SMDKDAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SMDKDAT { get; set; }

        [Newtonsoft.Json.JsonProperty("SOCRFLAG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SOCRFLAG { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDF", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDF { get; set; }

        [Newtonsoft.Json.JsonProperty("SWICHTIGDAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SWICHTIGDAT { get; set; }

        [Newtonsoft.Json.JsonProperty("SNOTIZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SNOTIZ { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFORIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFORIG { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFDMI", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFDMI { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFERZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFERZEIT { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFERDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFERDATUM { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFID { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFDOKORD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFDOKORD { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFVONZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFVONZEIT { get; set; }

        [Newtonsoft.Json.JsonProperty("SPDFDOKBEZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPDFDOKBEZ { get; set; }

        [Newtonsoft.Json.JsonProperty("SHVZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SHVZ { get; set; }

        [Newtonsoft.Json.JsonProperty("SSORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SSORT { get; set; }

        [Newtonsoft.Json.JsonProperty("SMARKDAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SMARKDAT { get; set; }

        [Newtonsoft.Json.JsonProperty("SMARK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SMARK { get; set; }

        [Newtonsoft.Json.JsonProperty("SVTSEITE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SVTSEITE { get; set; }

        [Newtonsoft.Json.JsonProperty("SNOTDAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SNOTDAT { get; set; }

        [Newtonsoft.Json.JsonProperty("SUSER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SUSER { get; set; }

        [Newtonsoft.Json.JsonProperty("STHUMBSHVZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STHUMBSHVZ { get; set; }

        [Newtonsoft.Json.JsonProperty("SMP", Required = Newtonsoft.Json.Required.Always)]
        public bool SMP { get; set; }

        [Newtonsoft.Json.JsonProperty("PAGE", Required = Newtonsoft.Json.Required.Always)]
        public int PAGE { get; set; }

        [Newtonsoft.Json.JsonProperty("STORAGETYPE", Required = Newtonsoft.Json.Required.Always)]
        public int STORAGETYPE { get; set; }

        [Newtonsoft.Json.JsonProperty("ANNOTATION", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ANNOTATION> ANNOTATION { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SCAN FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SCAN>(data);
        }
    }
}
