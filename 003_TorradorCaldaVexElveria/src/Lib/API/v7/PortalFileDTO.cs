using System;

using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PortalFileDTOV5
    {
        /// <summary>
        /// Archivier-Datum
        /// </summary>
        [JsonProperty("archiviertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ArchiviertAm { get; set; }

        /// <summary>
        /// Dokumenttyp Code (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("classCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCode { get; set; }

        /// <summary>
        /// Dokumenttyp Text (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("classCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCodeText { get; set; }

        /// <summary>
        /// Erstellungsdatum
        /// </summary>
        [JsonProperty("createDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreateDat { get; set; }

        /// <summary>
        /// Darf durch den Anwender Gelöscht werden? true = ja, false = nein
        /// </summary>
        [JsonProperty("deletable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deletable { get; set; }

        /// <summary>
        /// Dokument Beschreibung
        /// </summary>
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Dokument Art (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("documentArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentArt { get; set; }

        /// <summary>
        /// Dokument Titel
        /// </summary>
        [JsonProperty("documentTitle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTitle { get; set; }

        /// <summary>
        /// Dokument Typ
        /// </summary>
        [JsonProperty("documentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType { get; set; }

        /// <summary>
        /// Code der einem deutschen Datum entspricht.
        /// </summary>
        [JsonProperty("eventCodeList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeList { get; set; }

        /// <summary>
        /// Text zum Code.
        /// </summary>
        [JsonProperty("eventCodeListText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeListText { get; set; }

        /// <summary>
        /// Datum der Portaldatei
        /// </summary>
        [JsonProperty("exportTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportTime { get; set; }

        /// <summary>
        /// Dateipfad unter dem die Dokumente gelegt werden. Variablen
        /// </summary>
        [JsonProperty("filelocation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Filelocation { get; set; }

        /// <summary>
        /// Fingerprint des Dokuments
        /// </summary>
        [JsonProperty("fingerprint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Fingerprint { get; set; }

        /// <summary>
        /// Innerhalb der Frist. true = innerhalb der Frist, false = außerhalb der Frist
        /// </summary>
        [JsonProperty("fristgerecht", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Fristgerecht { get; set; }

        /// <summary>
        /// Interne Gruppierung des Portals z.B. " VOLATILE", "PERMANENT", " COLLECTABLE", "ARHIVABLE"
        /// </summary>
        [JsonProperty("groupId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GroupId { get; set; }

        /// <summary>
        /// Angelieferte ID des Systemes
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// MIME-Type nach __FileMimeTypeTable86 "application/pdf"))
        /// </summary>
        [JsonProperty("mimetype", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Mimetype { get; set; }

        /// <summary>
        /// Name wie es dem Dokumentenmanagementsystem übermittelt wird
        /// </summary>
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Sortierung
        /// </summary>
        [JsonProperty("order", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Order { get; set; }

        /// <summary>
        /// Dokumentenname ohne Endung
        /// </summary>
        [JsonProperty("originalFileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Quittier-Datum
        /// </summary>
        [JsonProperty("quittiertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? QuittiertAm { get; set; }

        /// <summary>
        /// Größe in Bytes
        /// </summary>
        [JsonProperty("size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Size { get; set; }

        /// <summary>
        /// Portaldatei Typ Code (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("typeCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCode { get; set; }

        /// <summary>
        /// Portaldatei Typ Text (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("typeCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCodeText { get; set; }

        /// <summary>
        /// Herkunft Kontext des Mandanten bitte hinterlegen.
        /// </summary>
        [JsonProperty("ursprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ursprung { get; set; }

        /// <summary>
        /// Vorgangsid bei classcode="VR" hat das Feld den Wert der Rechnungsnummer bzw des Buchungsbelegs
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PortalFileDTOV6
    {
        /// <summary>
        /// Archivier-Datum
        /// </summary>
        [JsonProperty("archiviertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ArchiviertAm { get; set; }

        /// <summary>
        /// Dokumenttyp Code (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("classCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCode { get; set; }

        /// <summary>
        /// Dokumenttyp Text (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("classCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCodeText { get; set; }

        /// <summary>
        /// Erstellungsdatum
        /// </summary>
        [JsonProperty("createDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreateDat { get; set; }

        /// <summary>
        /// Darf durch den Anwender Gelöscht werden? true = ja, false = nein
        /// </summary>
        [JsonProperty("deletable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deletable { get; set; }

        /// <summary>
        /// Dokument Beschreibung
        /// </summary>
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Dokument Art (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("documentArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentArt { get; set; }

        /// <summary>
        /// Dokument Titel
        /// </summary>
        [JsonProperty("documentTitle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTitle { get; set; }

        /// <summary>
        /// Dokument Typ
        /// </summary>
        [JsonProperty("documentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType { get; set; }

        /// <summary>
        /// Code der einem deutschen Datum entspricht.
        /// </summary>
        [JsonProperty("eventCodeList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeList { get; set; }

        /// <summary>
        /// Text zum Code.
        /// </summary>
        [JsonProperty("eventCodeListText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeListText { get; set; }

        /// <summary>
        /// Datum der Portaldatei
        /// </summary>
        [JsonProperty("exportTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportTime { get; set; }

        /// <summary>
        /// Dateipfad unter dem die Dokumente gelegt werden. Variablen
        /// </summary>
        [JsonProperty("filelocation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Filelocation { get; set; }

        /// <summary>
        /// Fingerprint des Dokuments
        /// </summary>
        [JsonProperty("fingerprint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Fingerprint { get; set; }

        /// <summary>
        /// Innerhalb der Frist. true = innerhalb der Frist, false = außerhalb der Frist
        /// </summary>
        [JsonProperty("fristgerecht", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Fristgerecht { get; set; }

        /// <summary>
        /// Interne Gruppierung des Portals z.B. " VOLATILE", "PERMANENT", " COLLECTABLE", "ARHIVABLE"
        /// </summary>
        [JsonProperty("groupId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GroupId { get; set; }

        /// <summary>
        /// Angelieferte ID des Systemes
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// MIME-Type nach __FileMimeTypeTable86 "application/pdf"))
        /// </summary>
        [JsonProperty("mimetype", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Mimetype { get; set; }

        /// <summary>
        /// Name wie es dem Dokumentenmanagementsystem übermittelt wird
        /// </summary>
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Sortierung
        /// </summary>
        [JsonProperty("order", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Order { get; set; }

        /// <summary>
        /// Dokumentenname ohne Endung
        /// </summary>
        [JsonProperty("originalFileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Quittier-Datum
        /// </summary>
        [JsonProperty("quittiertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? QuittiertAm { get; set; }

        /// <summary>
        /// Größe in Bytes
        /// </summary>
        [JsonProperty("size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Size { get; set; }

        /// <summary>
        /// Portaldatei Typ Code (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("typeCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCode { get; set; }

        /// <summary>
        /// Portaldatei Typ Text (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("typeCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCodeText { get; set; }

        /// <summary>
        /// Herkunft Kontext des Mandanten bitte hinterlegen.
        /// </summary>
        [JsonProperty("ursprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ursprung { get; set; }

        /// <summary>
        /// Vorgangsid bei classcode="VR" hat das Feld den Wert der Rechnungsnummer bzw des Buchungsbelegs
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

    }
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PortalFileDTOV7
    {
        /// <summary>
        /// Archivier-Datum
        /// </summary>
        [JsonProperty("archiviertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ArchiviertAm { get; set; }

        /// <summary>
        /// Dokumenttyp Code (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("classCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCode { get; set; }

        /// <summary>
        /// Dokumenttyp Text (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("classCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClassCodeText { get; set; }

        /// <summary>
        /// Erstellungsdatum
        /// </summary>
        [JsonProperty("createDat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreateDat { get; set; }

        /// <summary>
        /// Darf durch den Anwender Gelöscht werden? true = ja, false = nein
        /// </summary>
        [JsonProperty("deletable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deletable { get; set; }

        /// <summary>
        /// Dokument Beschreibung
        /// </summary>
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Dokument Art (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("documentArt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentArt { get; set; }

        /// <summary>
        /// Dokument Titel
        /// </summary>
        [JsonProperty("documentTitle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTitle { get; set; }

        /// <summary>
        /// Dokument Typ
        /// </summary>
        [JsonProperty("documentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType { get; set; }

        /// <summary>
        /// Code der einem deutschen Datum entspricht.
        /// </summary>
        [JsonProperty("eventCodeList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeList { get; set; }

        /// <summary>
        /// Text zum Code.
        /// </summary>
        [JsonProperty("eventCodeListText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EventCodeListText { get; set; }

        /// <summary>
        /// Datum der Portaldatei
        /// </summary>
        [JsonProperty("exportTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExportTime { get; set; }

        /// <summary>
        /// Dateipfad unter dem die Dokumente gelegt werden. Variablen
        /// </summary>
        [JsonProperty("filelocation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Filelocation { get; set; }

        /// <summary>
        /// Fingerprint des Dokuments
        /// </summary>
        [JsonProperty("fingerprint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Fingerprint { get; set; }

        /// <summary>
        /// Innerhalb der Frist. true = innerhalb der Frist, false = außerhalb der Frist
        /// </summary>
        [JsonProperty("fristgerecht", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Fristgerecht { get; set; }

        /// <summary>
        /// Interne Gruppierung des Portals z.B. " VOLATILE", "PERMANENT", " COLLECTABLE", "ARHIVABLE"
        /// </summary>
        [JsonProperty("groupId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GroupId { get; set; }

        /// <summary>
        /// Angelieferte ID des Systemes
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// MIME-Type nach __FileMimeTypeTable86 "application/pdf"))
        /// </summary>
        [JsonProperty("mimetype", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Mimetype { get; set; }

        /// <summary>
        /// Name wie es dem Dokumentenmanagementsystem übermittelt wird
        /// </summary>
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Sortierung
        /// </summary>
        [JsonProperty("order", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Order { get; set; }

        /// <summary>
        /// Dokumentenname ohne Endung
        /// </summary>
        [JsonProperty("originalFileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Quittier-Datum
        /// </summary>
        [JsonProperty("quittiertAm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? QuittiertAm { get; set; }

        /// <summary>
        /// Größe in Bytes
        /// </summary>
        [JsonProperty("size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Size { get; set; }

        /// <summary>
        /// Portaldatei Typ Code (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("typeCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCode { get; set; }

        /// <summary>
        /// Portaldatei Typ Text (individuell pro Mandant bitte hinterlegen)
        /// </summary>
        [JsonProperty("typeCodeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCodeText { get; set; }

        /// <summary>
        /// Herkunft Kontext des Mandanten bitte hinterlegen.
        /// </summary>
        [JsonProperty("ursprung", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Ursprung { get; set; }

        /// <summary>
        /// Vorgangsid bei classcode="VR" hat das Feld den Wert der Rechnungsnummer bzw des Buchungsbelegs
        /// </summary>
        [JsonProperty("vorgangsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VorgangsId { get; set; }

    }
}
