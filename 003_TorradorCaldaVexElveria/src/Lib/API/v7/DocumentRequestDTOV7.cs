
namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DocumentRequestDTOV7
    {
        /// <summary>
        /// Art des Dokuments (eAkte Klassifikation)
        /// 0001 = Allgemein; 0002 = Durchschrift
        /// </summary>
        [Newtonsoft.Json.JsonProperty("classCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ClassCode { get; set; }

        /// <summary>
        /// Art des Dokuments (eAkte Klassifikation)
        /// 0001 = Allgemein; 0002 = Durchschrift
        /// </summary>
        [Newtonsoft.Json.JsonProperty("classCodeText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ClassCodeText { get; set; }

        /// <summary>
        /// Bezeichnung der Datei im Klartext
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documentTitle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? DocumentTitle { get; set; }

        /// <summary>
        /// vordefinierter Dokumenttyp
        /// Dokumenttypen für das Gutachten sind DokBeweis (für Anlagen) , DokDoE (für den Hauptteil) und DokGA (für ein GA mit Signatur)
        /// Dokumenttypen in Kommunikation mit Dritten sind DokTransport
        /// Dokumenttypen für Beschlüsse sind Beschluss oder ScanBeschluss (wird vom Portal selbstständig gesetzt)
        /// Alle anderen Dokumenttypen werden als DokBeweis (für Anlagen) .
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documentType", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string DocumentType { get; set; }

        /// <summary>
        /// Begründungstext für Anforderung
        /// </summary>
        [Newtonsoft.Json.JsonProperty("erlaeuterung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Erlaeuterung { get; set; }

        [Newtonsoft.Json.JsonProperty("eventCodeList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? EventCodeList { get; set; }

        [Newtonsoft.Json.JsonProperty("eventCodeListText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? EventCodeListText { get; set; }

        /// <summary>
        /// ID des Dokuments
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// Organisations-ID des Mandanten, an den die Anforderung gerichtet sein soll.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? MandantOrganisationId { get; set; }

        /// <summary>
        /// Organisations-ID des Teilnehmers, der die Anforderung erstellt
        /// </summary>
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// TypeCode des Dokuments (eAkte Klassifikation)
        /// 0001 = Schriftstück; 0002 = Datei
        /// </summary>
        [Newtonsoft.Json.JsonProperty("typeCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TypeCode { get; set; }

        /// <summary>
        /// TypeCode des Dokuments (eAkte Klassifikation)
        /// 0001 = Schriftstück; 0002 = Datei
        /// </summary>
        [Newtonsoft.Json.JsonProperty("typeCodeText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TypeCodeText { get; set; }

        /// <summary>
        /// dem Vorgang zugeordnete Vorgangs-ID im XJustiz Standard
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }
    }
}
