#nullable enable

namespace Torrador.CaldaVex.Elveria.Interfaces;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Models;

/// <summary>
/// Interface for ELVERIA API client operations
/// </summary>
internal interface IElveriaApiClient
{
    /// <summary>
    /// System-Healthcheck
    /// Aggregierter Healthcheck von allen PVS-Services
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<SystemHealthResponse> SystemCheckHealth(CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns the raw response body as a string, with no typed model. Callers that need structured
    /// health data should use SystemCheckHealth, which maps the status to SUCCESS or ERROR.
    /// </summary>
    Task<string> SystemPing(CancellationToken cancellationToken = default);
    /// <summary>
    /// The version comes back as a plain string. Compare or log it as text; no format is enforced
    /// on this side, so parsing it as a numeric version may fail.
    /// </summary>
    Task<string> SystemVersion(CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt den Download einer Datei
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="documentId">ID of the document to be downloaded</param>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<FileResponse> DocumentDownload(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Löscht ein Dokument anhand der documentId
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<FileResponse> DocumentDelete(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Hochlädt ein Dokument zum Vorgang
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<LeFileDto> DocumentUpload(FileParameter uploadFile, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Hochladen und Regristrieren einer Lizenz-Datei beim System
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="adminMailAddress">Eingabedaten bitte in dieser Reihenfolge eingeben:
    /// 1. Eine PEM-Encoded privater OpenPGP Key von 09cert, der für das Signieren der Lizenz Datei genutzt wurde
    /// 2. Die von 09cert zur Verfügung gestellte Lizenz-Datei für diese Anwendung/Umgebung</param>
    Task<LicenseUploadResponseDto> LicenseUpload(string adminMailAddress, FileParameter fileParameter, CancellationToken cancellationToken = default);
    /// <summary>
    /// Sucht nach vollständig hinterlegtem IK in der Organisationsdatenbank
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<OrganisationSearchResponse> SearchOrganisation(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Aktualisieren eines Vorgangs anhand der Vorgangsid der PUT-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<ProcessResponse> ProcessCheckIn(ProcessCheckInRequest processCheckInRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das manuelle Schließen eines Vorgangs analog jeder Arbeitsaufgabe, der anhand der vorgangsId der PUT-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<ProcessResponse> ProcessCheckOut(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the same pair of identifiers as ProcessGet. Per the parameter notes on ProcessGet,
    /// externeVorgangsNummer is not checked on GET and only yields a warning, so vorgangsId is the
    /// value that selects the case. The result is the Anforderung-specific aggregate rather than
    /// the generic ProcessResponse, so fields outside that type are not available here.
    /// </summary>
    Task<AnforderungProcessGetResponse> ProcessAggregateAnforderungGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Same identifier rules as the other aggregate GETs: vorgangsId selects the case, and a
    /// mismatching externeVorgangsNummer only produces a warning. Use this only for cases of type
    /// LEP_EPG; the response type is specific to that kind of case.
    /// </summary>
    Task<EpgProcessGetResponse> ProcessAggregateEpgGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Aktualisieren einer Antwort anhand der VorgangsId
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<AntwortResponse> AntwortUpdate(AntwortUpdateRequest antwortUpdateRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Aktualisieren einer Begehungsfallliste anhand der vorgangsid der PATCH-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<BegehungsfallResponse> BegehungsfallListUpdate(BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Sammeln von Begehungsfällen in einem Vorgang
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<BegehungsfallSearchResponse> BegehungsfallSearch(int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Updates a single site-visit case and returns the updated BegehungsfallDto itself.
    /// BegehungsfallListUpdate instead returns a BegehungsfallResponse wrapper for the whole list.
    /// Code that switches between the two calls must unwrap differently.
    /// </summary>
    Task<BegehungsfallDto> BegehungsfallUpdate(BegehungsfallUpdateRequest begehungsfallUpdateRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Leert den übergebenen Cache, oder alle Caches, wenn &quot;all&quot; als cacheName übergeben wird
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="cacheName">Name des zu leerenden Caches, &quot;all&quot; leert alle Caches</param>
    /// <param name="tenant">Mandant, in welchem der Cache geleert werden soll</param>
    Task<bool> CacheClear(string cacheName, string tenant, CancellationToken cancellationToken = default);
    /// <summary>
    /// Gets the names of the available caches.
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<ICollection<string>> GetCacheNames(string tenant, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a config value, found by its module and configuration parameter name.
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="module">Modulname der Konfiguration (z.B. LIMIDS, SERVICEFALL, STAMMDATENSERVICE, STAMMDATENREBORN)</param>
    /// <param name="paramName">Name des Parameters der Moduls (z.B. SERVICEFALL.URL)</param>
    /// <param name="tenant">Mandant der Konfiguration (z.B. EMAIL_OD)</param>
    Task<ConfigContainer> ConfigGet(string mandant, string module, string paramName, string tenant, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Erzeugen einer neuen Antwort
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<AntwortResponse> AntwortCreate(CreateAntwortRequest antwortCreateRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer einzelnen Antwort anhand der VorgangsId
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<AntwortResponse> AntwortGet(string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen eines Vorgangs anhand der Vorgangsnummer der GET-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<ProcessResponse> ProcessGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Aggregate read for information cases (LEP_INFORMATION). It follows the same identifier rules
    /// as ProcessGet: vorgangsId decides, and externeVorgangsNummer is only warned about on GET.
    /// </summary>
    Task<InformationProcessGetResponse> ProcessAggregateInformationGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Aggregate read for UBL cases (LEP_UBL). Identifier rules match ProcessGet. The returned type
    /// holds only the UBL view of the case.
    /// </summary>
    Task<UblProcessGetResponse> ProcessAggregateUblGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Hinterlegen eines neuen Vorgangs mittels POST-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<ProcessResponse> ProcessCreate(ProcessCreateRequest leistungserbringerProcessCreateRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Sucht nach Vorgängen innerhalb der ELVERIA-I-Anwendung. Hierbei werden die Vorgänge auf Basis der gegebenen Suchparameter anhand der Vorgangsid, erstelltAmVon sortiert.
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<ProcessSearchResponse> ProcessSearch(string auftragsnummer, string bearbeiterBenutzerName, DateTimeOffset? erstelltAmBis, DateTimeOffset? erstelltAmVon, string fallNr, DateTimeOffset? fristBis, DateTimeOffset? fristVon, DateTimeOffset? gesperrtAm, string herkunft, string id, string ikNummer, int limit, string name, int offset, DateTimeOffset? updateDatBis, DateTimeOffset? updateDatVon, string status, string vorgangsStatus, string vorgangsTyp, CancellationToken cancellationToken = default);
    /// <summary>
    /// Sucht nach EventDaten innerhalb der ELVERIA-I-Anwendung.
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<EventDataSearchResponse> EventSearch(EventSearchRequest eventSearchRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer einzelnen ICD und Sammeln von ICD-Arrays mit Metadaten
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<IcdSearchResponse> IcdSearch(int? limit, int? offset, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer einzelnen Begehung anhand der VorgangsId
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<BegehungResponse> BegehungGet(string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Sammeln von Begehungensfallfragen
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<FragenSearchResponse> FragenSearch(int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Sammeln von ZEns
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<ZeSearchResponse> ZeSearch(int? limit, int? offset, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer einzelnen Beauftragung eines Gutachters
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<GutachterResponse> GutachterSearch(string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer einzelnen AP
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<AnsprechpartnerResponse> AnsprechpartnerGet(string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes only vorgangsId; no external number is sent. It returns VdpResponse, which is distinct
    /// from ProcessAggregateVdpGet and its VdpProcessGetResponse, so the two results are not
    /// interchangeable.
    /// </summary>
    Task<VdpResponse> ProcessVdpGet(string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Keyed by vorgangsId alone, like ProcessVdpGet. The aggregate form, ProcessAggregateEmitGet,
    /// also sends externeVorgangsNummer and returns a different type.
    /// </summary>
    Task<EmitResponse> ProcessEmitGet(string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen eines EMITS anhand der Vorgangsnummer der GET-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<EmitProcessGetResponse> ProcessAggregateEmitGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen eines VBTs anhand der Vorgangsnummer der GET-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<VbtProcessGetResponse> ProcessAggregateVbtGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer STR-Prüfung anhand der Vorgangsnummer der GET-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen einer STR-Prüfung anhand der Vorgangsnummer der GET-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungCreate(StrpruefungProcessCreateRequest req, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Aktualisieren einer STR-Prüfung anhand der VorgangsId
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungUpdate(StrpruefungProcessUpdateRequest req, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Abfragen eines VDP anhand der Vorgangsnummer der GET-Operation
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="externeVorgangsNummer">Externe Vorgangsnummer, die vom aufrufenden Kontext vergeben wird. Wird verwendent, um einen Vorgang vom aufrufenden Kontext zurückfordern zu können. Optionaler Parameter bei POST, PUT. Wird nicht geprüft in GET (liefert Warning) und DELETE-Funktion (ignoriert). Format: PSNR.LEART.LFDNR , z.B. PSNR123.GUBEGE.02</param>
    /// <param name="vorgangsId">Eindeutige Servicefall-/Vorgangsnummer, die i.d.R. von ELVERIA vergeben wird. Wird verwendet, um einen für den aufrufenden Context eindeutigen Vorgang in ELVERIA anlegen, aktualisieren, laden oder löschen zu können</param>
    Task<VdpProcessGetResponse> ProcessAggregateVdpGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Bestätigen einer Datei oder eines JIT-F Vorgangs im angegebenen Kontext
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    /// <param name="context">Kontext der Bestätigung. Aktuell unterstützt: FILE-ACKNOWLEDGEMENT (Datei) und JIT-PROCESS-ACKNOWLEDGEMENT (Vorgang). In JIT_PROCESS_ACKNOWLEDGEMENT referenceId muss die Vorgangsid sein</param>
    /// <param name="docId">Id der Datei/des Vorgangs, der bestätigt wird.</param>
    /// <param name="referenceId">Referenz-Id der Datei/des Vorgangs, der bestätigt wird.</param>
    Task<FileResponse> DocumentAcknowledge(string context, string docId, string referenceId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Sammeln von Dokumentanfragen
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<DocumentRequestSearchResponse> DocumentRequestSearch(int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Sammeln von Ops
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<OpsSearchResponse> OpsSearch(int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Erlaubt das Sammeln von Vdps
    ///  
    /// 
    /// <exception cref="ApiException">A server side error occurred.</exception>
    /// </summary>
    Task<VdpSearchResponse> VdpSearch(int limit, int offset, string vorgangsId, CancellationToken cancellationToken = default);
}
