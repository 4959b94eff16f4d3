namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public class OBJEKT : DTOBASEOfNullableLong
    {
        [Newtonsoft.Json.JsonProperty("OLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OLFD { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PLFD { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AUFN_NR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AUFN_NR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ABT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ABT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ADATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ADATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_EMPF", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_EMPF { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANNAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANNAME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("XAEND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string XAEND { get; set; }
    
        [Newtonsoft.Json.JsonProperty("STORNO", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STORNO { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AUFN_DAUER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AUFN_DAUER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AMBSORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AMBSORT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ALTAUF", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ALTAUF { get; set; }
    
        [Newtonsoft.Json.JsonProperty("KOSTENSTELLE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KOSTENSTELLE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("REGDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string REGDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("REGUSER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string REGUSER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SHAVERDECKT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SHAVERDECKT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AVZEIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AVZEIG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DRGFREIGABE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DRGFREIGABE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MDKEINGANG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MDKEINGANG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MDKSTUFE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MDKSTUFE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TBBDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TBBDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EDS", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EDS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RECHNUNGSDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RECHNUNGSDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VIP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VIP { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CRUSER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CRUSER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CRDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CRDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PDPAASDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PDPAASDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TBB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TBB { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ENTLASSEN", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ENTLASSEN { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AVP6LFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AVP6LFD { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AVP6NAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AVP6NAME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AVP6GEB_DAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AVP6GEB_DAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FUNDFLAG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FUNDFLAG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FUNDFLAGEB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FUNDFLAGEB { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_EXT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_EXT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BHJ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BHJ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SOCKETEXPORTID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SOCKETEXPORTID { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AENDSPERR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AENDSPERR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SPEZREG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPEZREG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EINRICHTUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EINRICHTUNG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ZUSNACH", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ZUSNACH { get; set; }
    
        [Newtonsoft.Json.JsonProperty("STUDIE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STUDIE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EINWILLIGUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EINWILLIGUNG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DIGISPERRE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DIGISPERRE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SAMMLER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SAMMLER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ZUSSPERRE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ZUSSPERRE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PRIVAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PRIVAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ZUS", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ZUS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SOCKETEXPORTDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SOCKETEXPORTDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("QUAMERA_EG_DATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QUAMERA_EG_DATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AUFN_NR2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AUFN_NR2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AKTENABLAGE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AKTENABLAGE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AMBADATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AMBADATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AMBEDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AMBEDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FALLADATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FALLADATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FALLEDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FALLEDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NOTAUF", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NOTAUF { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NOTZU", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NOTZU { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SCHEINNR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SCHEINNR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VTVERNICHTET", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VTVERNICHTET { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VTDRUCK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VTDRUCK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANFORDERUNG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANFORDERUNG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OAKURZBEZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OAKURZBEZ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VIPKENNZEICHEN", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VIPKENNZEICHEN { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BEHARZT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BEHARZT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("QUAMERA_EG_ZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QUAMERA_EG_ZEIT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("QUAMERA_AG_DATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QUAMERA_AG_DATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("QUAMERA_AG_ZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QUAMERA_AG_ZEIT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AFREIGABE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AFREIGABE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AVANF", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AVANF { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("UPD8", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string UPD8 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOKVST", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOKVST { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MDKDMI", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MDKDMI { get; set; }
    
        [Newtonsoft.Json.JsonProperty("UARCHIV", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string UARCHIV { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ABRSTATUS", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ABRSTATUS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("KOSTENTRAEGER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KOSTENTRAEGER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOK_TXA02", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOK_TXA02 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOK_TXA07", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOK_TXA07 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOK_TXA16", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOK_TXA16 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOK_TXA17", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOK_TXA17 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOK_ZDM03", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOK_ZDM03 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DOK_ZDM04", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DOK_ZDM04 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ABRART", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ABRART { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WALANGTEXT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WALANGTEXT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VTSEITE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VTSEITE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CDLABEL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CDLABEL { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_ZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_ZEIT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_EMPFK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_EMPFK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_EMPFDETK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_EMPFDETK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_DATUMK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_DATUMK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_NAMEK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_NAMEK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_KOMMENTK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_KOMMENTK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_ZEITK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_ZEITK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_ZUSATZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_ZUSATZ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_DATORIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_DATORIG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_GRUND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_GRUND { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_VERSAND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_VERSAND { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TYP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TYP { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EBREGISTER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EBREGISTER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EBREGNR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EBREGNR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EBREGORD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EBREGORD { get; set; }

        [Newtonsoft.Json.JsonProperty("NOTIZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NOTIZ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NOTIZ1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NOTIZ1 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_KOMMENT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_KOMMENT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_NAME", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_NAME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_DATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_DATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_EMPFDET", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_EMPFDET { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ALFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ALFD { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ARCHIV", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ARCHIV { get; set; }
    
        [Newtonsoft.Json.JsonProperty("LOESCH", Required = Newtonsoft.Json.Required.Always)]
        public bool LOESCH { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EINID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EINID { get; set; }
    
        [Newtonsoft.Json.JsonProperty("STATION", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STATION { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NO_KENNZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NO_KENNZ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ABT_ORIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ABT_ORIG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FILM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FILM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BLIP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BLIP { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FUNDORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FUNDORT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EBELEG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EBELEG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AB_KENNZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AB_KENNZ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("STATION_ORIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STATION_ORIG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CSVID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CSVID { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NOTIZW", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NOTIZW { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MAHNSPERR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MAHNSPERR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MSPDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MSPDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MAHNGRUND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MAHNGRUND { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ERFDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ERFDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ERFUSER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ERFUSER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT1 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT3 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT4", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT4 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT5", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT5 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT6", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT6 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT7", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT7 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT8", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT8 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT9", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT9 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FT10", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FT10 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("STANDORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string STANDORT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AMBZUSATZ", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AMBZUSATZ { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AKTENTYP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AKTENTYP { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AKTENART", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AKTENART { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FALLART", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FALLART { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SPERRGRUND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPERRGRUND { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANNAME2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANNAME2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANSTAT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANSTAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANZEIT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANZEIT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANBDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANBDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANGRUND", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANGRUND { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANTYP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANTYP { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANDIG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANDIG { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OPNR", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OPNR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANSTATUS", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANSTATUS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANFREIDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANFREIDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANID { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANDMIID", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANDMIID { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DIGITAL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DIGITAL { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AMARKER", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AMARKER { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ASORT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ASORT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EVRARA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EVRARA { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SPERRE", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SPERRE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ANSTATUSDATUM", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ANSTATUSDATUM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TOLFD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TOLFD { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NDOK", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<NDOK> NDOK { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PATIENT", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PATIENT PATIENT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FILMBLIP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FILMBLIP { get; set; }
    

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static OBJEKT FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OBJEKT>(data);
        }
    


    }
}
