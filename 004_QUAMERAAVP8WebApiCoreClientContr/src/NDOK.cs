namespace QUAMERA.AVP8.WebApiCore.Client.Contracts {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class NDOK : DTOBASEOfNullableLong {
        
        [Newtonsoft.Json.JsonPropertyAttribute("NLFD", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NLFD { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKVIPKENNZEICHEN", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKVIPKENNZEICHEN { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HASH", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HASH { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HSM_DATE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> HSM_DATE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HSM_SHVZ", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HSM_SHVZ { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SHVZ", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SHVZ { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKSIZE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> DOKSIZE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("MIMETYPE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MIMETYPE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SAPCHANGE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> SAPCHANGE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SAPDOCSIZE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> SAPDOCSIZE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SAPDOCPROT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SAPDOCPROT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKSTUDIE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKSTUDIE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SAPCOMPID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SAPCOMPID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("NCHANGE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> NCHANGE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("NCREATE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> NCREATE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKKISEXPORTDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKKISEXPORTDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKKISEXPORT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKKISEXPORT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOCRDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOCRDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOCR", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOCR { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DEDOK", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DEDOK { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKVERKNUEPFUNG", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKVERKNUEPFUNG { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OLFDMIG", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OLFDMIG { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DFALLART", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DFALLART { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SAPDOCID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SAPDOCID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DAKTENART", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DAKTENART { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKIDEXPORTDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKIDEXPORTDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSREPOSITORYID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSREPOSITORYID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSEVENTCODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSEVENTCODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSSLOT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSSLOT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSSERVICESTOPTIME", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSSERVICESTOPTIME { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSSERVICESTARTTIME", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSSERVICESTARTTIME { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSREFIDLIST", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSREFIDLIST { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("KDLID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KDLID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSHOMECOMUNITYID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSHOMECOMUNITYID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSLANGUAGECODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSLANGUAGECODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSHEALTHCAREFACILITYTYPECODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSHEALTHCAREFACILITYTYPECODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSPRACTICESETTINGCODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSPRACTICESETTINGCODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSTYPECODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSTYPECODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSFORMATCODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSFORMATCODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSCONFIDENTIALYCODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSCONFIDENTIALYCODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSAVAILIABILITYSTATUS", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSAVAILIABILITYSTATUS { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSCLASSCODE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSCLASSCODE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("NGUID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NGUID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OFBEZ", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OFBEZ { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("XDSCOMMENT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XDSCOMMENT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOPNR", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOPNR { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DAUFN_NR", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DAUFN_NR { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKPRIVAT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKPRIVAT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ORIGDATEINAME", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ORIGDATEINAME { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("VTID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VTID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKTYP", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKTYP { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKORD", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKORD { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKEH", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKEH { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKSTATION", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKSTATION { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKABT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKABT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKAENDPERSON", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKAENDPERSON { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKAENDZEIT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKAENDZEIT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKAENDDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKAENDDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ORIGDATEINAMEAVP", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ORIGDATEINAMEAVP { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKERPERSON", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKERPERSON { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKERDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKERDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKFREIPERSON", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKFREIPERSON { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKFREIZEIT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKFREIZEIT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKFREIDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKFREIDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKTITEL", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKTITEL { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKBEZLANG", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKBEZLANG { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKBEZ", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKBEZ { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("PLFD", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PLFD { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OLFD", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OLFD { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKERZEIT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKERZEIT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ORIGDATEINAMEPFAD", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ORIGDATEINAMEPFAD { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IMPORTDATEINAME", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IMPORTDATEINAME { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKVERSION", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKVERSION { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TXA_08", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TXA_08 { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TXA_07", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TXA_07 { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TXA_06", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TXA_06 { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TXA_04", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TXA_04 { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("MDMID", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MDMID { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKIDFREMDSYSTEM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKIDFREMDSYSTEM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKARCHIVIERT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKARCHIVIERT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKVTSEITE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKVTSEITE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKCDLABEL", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKCDLABEL { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKMBLIP", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKMBLIP { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKMFILM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKMFILM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKBLIP", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKBLIP { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKFILM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKFILM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKEDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKEDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKADATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKADATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKLZAEXPORTDATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKLZAEXPORTDATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKLZAEXPORT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKLZAEXPORT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKLZADATUM", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKLZADATUM { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKLZA", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKLZA { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKNOTIZ", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKNOTIZ { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DLSTORNO", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DLSTORNO { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DLOESCH", Required=Newtonsoft.Json.Required.Always)]
        
        public bool DLOESCH { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKVERSIONLFDORIG", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKVERSIONLFDORIG { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("FUL", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FUL { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("PAGECOUNT", Required=Newtonsoft.Json.Required.Always)]
        
        public int PAGECOUNT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("STORAGETYPE", Required=Newtonsoft.Json.Required.Always)]
        
        public int STORAGETYPE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SCAN", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SCAN> SCAN { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("PATIENT", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public PATIENT PATIENT { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OBJEKTE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public OBJEKT OBJEKTE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("VTREE", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public VTREE VTREE { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DOKUABGL", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public DOKUABGL DOKUABGL { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NDOK FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NDOK>(data);
        }
    }
}
