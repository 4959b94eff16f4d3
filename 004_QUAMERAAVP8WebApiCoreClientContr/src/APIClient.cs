namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
	using System = global::System;

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
	public class PATIENT : DTOBASEOfNullableLong
	{
		[Newtonsoft.Json.JsonProperty("PLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PLFD { get; set; }

		[Newtonsoft.Json.JsonProperty("ARCHIV", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ARCHIV { get; set; }

		[Newtonsoft.Json.JsonProperty("NAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string NAME { get; set; }

		[Newtonsoft.Json.JsonProperty("GEB_DAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? GEB_DAT { get; set; }

		[Newtonsoft.Json.JsonProperty("PAT_NR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PAT_NR { get; set; }

		[Newtonsoft.Json.JsonProperty("GEBNAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string GEBNAME { get; set; }

		[Newtonsoft.Json.JsonProperty("EINRICHTUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EINRICHTUNG { get; set; }

		[Newtonsoft.Json.JsonProperty("GESCHLECHT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string GESCHLECHT { get; set; }

		[Newtonsoft.Json.JsonProperty("CSVID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string CSVID { get; set; }

		[Newtonsoft.Json.JsonProperty("IZAHL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IZAHL { get; set; }

		[Newtonsoft.Json.JsonProperty("VIP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VIP { get; set; }

		[Newtonsoft.Json.JsonProperty("VDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? VDATUM { get; set; }

		[Newtonsoft.Json.JsonProperty("ALTPAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ALTPAT { get; set; }

		[Newtonsoft.Json.JsonProperty("PAT_NR2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PAT_NR2 { get; set; }

		[Newtonsoft.Json.JsonProperty("STRASSE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string STRASSE { get; set; }

		[Newtonsoft.Json.JsonProperty("LAND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LAND { get; set; }

		[Newtonsoft.Json.JsonProperty("PLZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PLZ { get; set; }

		[Newtonsoft.Json.JsonProperty("ORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ORT { get; set; }

		[Newtonsoft.Json.JsonProperty("PLOESCH", Required = Newtonsoft.Json.Required.Always)]
		public bool PLOESCH { get; set; }

		[Newtonsoft.Json.JsonProperty("EAUFENTHALT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EAUFENTHALT { get; set; }

		[Newtonsoft.Json.JsonProperty("LAUFENTHALT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LAUFENTHALT { get; set; }

		[Newtonsoft.Json.JsonProperty("BGMARKER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BGMARKER { get; set; }

		[Newtonsoft.Json.JsonProperty("VERNICHTUNGSJAHR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VERNICHTUNGSJAHR { get; set; }

		[Newtonsoft.Json.JsonProperty("CRDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string CRDATUM { get; set; }

		[Newtonsoft.Json.JsonProperty("NAME2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string NAME2 { get; set; }

		[Newtonsoft.Json.JsonProperty("GEB_DAT2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? GEB_DAT2 { get; set; }

		[Newtonsoft.Json.JsonProperty("PNO_KENNZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PNO_KENNZ { get; set; }

		[Newtonsoft.Json.JsonProperty("PNOTIZW", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PNOTIZW { get; set; }

		[Newtonsoft.Json.JsonProperty("VERSTORBEN", Required = Newtonsoft.Json.Required.Always)]
		public bool VERSTORBEN { get; set; }

		[Newtonsoft.Json.JsonProperty("TITEL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TITEL { get; set; }

		[Newtonsoft.Json.JsonProperty("NAMENSZUSATZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string NAMENSZUSATZ { get; set; }

		[Newtonsoft.Json.JsonProperty("NAMENSVORSATZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string NAMENSVORSATZ { get; set; }

		[Newtonsoft.Json.JsonProperty("PAKURZBEZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PAKURZBEZ { get; set; }

		[Newtonsoft.Json.JsonProperty("PAT_NR_XDS", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PAT_NR_XDS { get; set; }

		[Newtonsoft.Json.JsonProperty("OID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string OID { get; set; }

		[Newtonsoft.Json.JsonProperty("MPI", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MPI { get; set; }

		[Newtonsoft.Json.JsonProperty("OBJEKTE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<OBJEKT> OBJEKTE { get; set; }
	
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static PATIENT FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<PATIENT>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
	public class VTREE : DTOBASEOfNullableLong
	{
		[Newtonsoft.Json.JsonProperty("LFDNR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LFDNR { get; set; }

		[Newtonsoft.Json.JsonProperty("EBENE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EBENE { get; set; }

		[Newtonsoft.Json.JsonProperty("STRUKTUR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string STRUKTUR { get; set; }

		[Newtonsoft.Json.JsonProperty("TEXT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TEXT { get; set; }

		[Newtonsoft.Json.JsonProperty("ID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ID { get; set; }

		[Newtonsoft.Json.JsonProperty("ADROP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ADROP { get; set; }

		[Newtonsoft.Json.JsonProperty("PARENTID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PARENTID { get; set; }

		[Newtonsoft.Json.JsonProperty("SORTSEQ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SORTSEQ { get; set; }

        [Newtonsoft.Json.JsonProperty("NODEID", Required = Newtonsoft.Json.Required.Always)]
        public int NODEID { get; set; }

		[Newtonsoft.Json.JsonProperty("NODEPARENTID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? NODEPARENTID { get; set; }
	
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static VTREE FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<VTREE>(data);
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
	public class DOKUABGL : DTOBASEOfNullableLong
	{
		[Newtonsoft.Json.JsonProperty("ZPID", Required = Newtonsoft.Json.Required.Always)]
		public long ZPID { get; set; }

		[Newtonsoft.Json.JsonProperty("SORTSEQ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SORTSEQ { get; set; }

		[Newtonsoft.Json.JsonProperty("KDLVALUE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KDLVALUE { get; set; }

		[Newtonsoft.Json.JsonProperty("ADDONCRITERIA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ADDONCRITERIA { get; set; }

		[Newtonsoft.Json.JsonProperty("TXDOC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TXDOC { get; set; }

		[Newtonsoft.Json.JsonProperty("MDKID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MDKID { get; set; }

		[Newtonsoft.Json.JsonProperty("MDKDES", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MDKDES { get; set; }

		[Newtonsoft.Json.JsonProperty("MDKIDSN", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MDKIDSN { get; set; }

		[Newtonsoft.Json.JsonProperty("MDKDESSN", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MDKDESSN { get; set; }

		[Newtonsoft.Json.JsonProperty("MDKIDNW", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MDKIDNW { get; set; }

		[Newtonsoft.Json.JsonProperty("MDKDESNW", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MDKDESNW { get; set; }

		[Newtonsoft.Json.JsonProperty("IHECLASSCODE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IHECLASSCODE { get; set; }

		[Newtonsoft.Json.JsonProperty("IHECLASSCODEID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IHECLASSCODEID { get; set; }

		[Newtonsoft.Json.JsonProperty("IHECLASSCODEDES", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IHECLASSCODEDES { get; set; }

		[Newtonsoft.Json.JsonProperty("IHETYPECODE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IHETYPECODE { get; set; }

		[Newtonsoft.Json.JsonProperty("IHETYPECODEDES", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IHETYPECODEDES { get; set; }

		[Newtonsoft.Json.JsonProperty("OFBEZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string OFBEZ { get; set; }

		[Newtonsoft.Json.JsonProperty("IHETYPECODEID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IHETYPECODEID { get; set; }

		[Newtonsoft.Json.JsonProperty("IDEXPORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IDEXPORT { get; set; }

		[Newtonsoft.Json.JsonProperty("KISEXPORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string KISEXPORT { get; set; }

		[Newtonsoft.Json.JsonProperty("DNUMMER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DNUMMER { get; set; }

		[Newtonsoft.Json.JsonProperty("BEZEICHNUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BEZEICHNUNG { get; set; }

		[Newtonsoft.Json.JsonProperty("BEZEICHNUNG2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BEZEICHNUNG2 { get; set; }

		[Newtonsoft.Json.JsonProperty("BEZEICHNUNG3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BEZEICHNUNG3 { get; set; }

		[Newtonsoft.Json.JsonProperty("ARCHIV", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ARCHIV { get; set; }

		[Newtonsoft.Json.JsonProperty("AVPZEIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string AVPZEIG { get; set; }

		[Newtonsoft.Json.JsonProperty("DOKORD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DOKORD { get; set; }

		[Newtonsoft.Json.JsonProperty("RNUMMER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RNUMMER { get; set; }

		[Newtonsoft.Json.JsonProperty("VTID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VTID { get; set; }

		[Newtonsoft.Json.JsonProperty("TYP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TYP { get; set; }

		[Newtonsoft.Json.JsonProperty("SCANKONFIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SCANKONFIG { get; set; }

		[Newtonsoft.Json.JsonProperty("ENDUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ENDUNG { get; set; }

		[Newtonsoft.Json.JsonProperty("IMAGE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IMAGE { get; set; }

		[Newtonsoft.Json.JsonProperty("STANDARD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string STANDARD { get; set; }

		[Newtonsoft.Json.JsonProperty("LZAEXPORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LZAEXPORT { get; set; }

		[Newtonsoft.Json.JsonProperty("HL7_DOKUMENTTYP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string HL7_DOKUMENTTYP { get; set; }

		[Newtonsoft.Json.JsonProperty("HL7_AVPEINSPIELUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string HL7_AVPEINSPIELUNG { get; set; }

		[Newtonsoft.Json.JsonProperty("ESSENZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ESSENZ { get; set; }

		[Newtonsoft.Json.JsonProperty("VVT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string VVT { get; set; }

		[Newtonsoft.Json.JsonProperty("PDFKONV", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PDFKONV { get; set; }

		[Newtonsoft.Json.JsonProperty("DEFAULTABT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DEFAULTABT { get; set; }

		[Newtonsoft.Json.JsonProperty("SCANOCR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SCANOCR { get; set; }

		[Newtonsoft.Json.JsonProperty("APPCODE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string APPCODE { get; set; }

		[Newtonsoft.Json.JsonProperty("VERSION", Required = Newtonsoft.Json.Required.Always)]
		public int VERSION { get; set; }

		[Newtonsoft.Json.JsonProperty("ISH_EXPORT", Required = Newtonsoft.Json.Required.Always)]
		public bool ISH_EXPORT { get; set; }

		[Newtonsoft.Json.JsonProperty("LE_DOKUMENTTYP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LE_DOKUMENTTYP { get; set; }
	
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static DOKUABGL FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DOKUABGL>(data);
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
	public class ProblemDetails
	{
		[Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Type { get; set; }

		[Newtonsoft.Json.JsonProperty("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Title { get; set; }

		[Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? Status { get; set; }

		[Newtonsoft.Json.JsonProperty("Detail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Detail { get; set; }

		[Newtonsoft.Json.JsonProperty("Instance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Instance { get; set; }

		[Newtonsoft.Json.JsonProperty("Extensions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.Dictionary<string, object> Extensions { get; set; }

		public string ToJson()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static ProblemDetails FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<ProblemDetails>(data);
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
	public class DocumentStoreResult
	{
		[Newtonsoft.Json.JsonProperty("NLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string NLFD { get; set; }

		[Newtonsoft.Json.JsonProperty("DOKSIZE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public long? DOKSIZE { get; set; }

		[Newtonsoft.Json.JsonProperty("HASH", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string HASH { get; set; }

		[Newtonsoft.Json.JsonProperty("DATECREATE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? DATECREATE { get; set; }
	
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static DocumentStoreResult FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DocumentStoreResult>(data);
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
	public class DocumentUploadModel
	{
		[Newtonsoft.Json.JsonProperty("SHVZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SHVZ { get; set; }

		[Newtonsoft.Json.JsonProperty("ThumbSHVZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ThumbSHVZ { get; set; }

		[Newtonsoft.Json.JsonProperty("StorageType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? StorageType { get; set; }

        [Newtonsoft.Json.JsonProperty("Mimetype", Required = Newtonsoft.Json.Required.Always)]
        public string Mimetype { get; set; }

		[Newtonsoft.Json.JsonProperty("FileName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string FileName { get; set; }

        [Newtonsoft.Json.JsonProperty("FileBase64", Required = Newtonsoft.Json.Required.Always)]
        public string FileBase64 { get; set; }

		[Newtonsoft.Json.JsonProperty("DokIdFremdsystem", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DokIdFremdsystem { get; set; }

		public string ToJson() =>
			Newtonsoft.Json.JsonConvert.SerializeObject(this);

		public static DocumentUploadModel FromJson(string data) =>
			Newtonsoft.Json.JsonConvert.DeserializeObject<DocumentUploadModel>(data);
	}
}
