/*
 * Routes the portal client's operations through one shared ElveriaHttp instance. Each public
 * override runs through ExecuteRequestAsync, and all of them except SystemPing and SystemVersion
 * use ElveriaApiMapper.Map to convert between the Models types and the v7 wire types, in both
 * directions where a request body or file is sent. The V7 methods themselves only name an HTTP
 * verb, a relative path, an optional body and query pairs. Path identifiers pass through
 * ElveriaHttp.Segment, JSON calls go to SendAsync, form uploads to PostFormAsync, and file answers
 * to FileAsync, with ToFileResponse as the factory. ElveriaHttp receives a factory for
 * ApiException at construction.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// HTTP half of the version 7 client: one method per portal operation under "{apiUrl}/v7/"
    /// (see <see cref="ElveriaHttp"/> for the layout), and the overrides for the operations that keep
    /// their shape across versions (system, documents, check-in/out, answers, organisations).
    /// </summary>
    internal partial class ElveriaApiClientV7
    {
        /// <summary>
        /// Version is read once, in the constructor, and handed to ElveriaHttp; it is static, so it
        /// is the same for all instances, and a value assigned later does not reach an ElveriaHttp
        /// that has already been built.
        /// </summary>
        public static string Version = "v7";

        /// <summary>
        /// _http is set only in the constructor, and every V7 call of this instance goes through
        /// it, so they all share the HttpClient, base URL, version and serializer settings given
        /// there.
        /// </summary>
        private readonly ElveriaHttp _http;

        /// <summary>
        /// httpClient and apiUrl go to ElveriaHttp; logger is passed only to the base constructor.
        /// </summary>
        public ElveriaApiClientV7(HttpClient httpClient, string apiUrl, ILogger logger)
            : base(logger)
        {
            // The settings come from ElveriaHttp.CreateSettings(), called once per instance, and
            // the lambda lets ElveriaHttp build this namespace's ApiException from message,
            // status, response text, headers and inner exception.
            _http = new ElveriaHttp(httpClient, apiUrl, Version, ElveriaHttp.CreateSettings(),
                (message, status, response, headers, inner) => new ApiException(message, status, response, headers, inner));
        }

        /// <summary>
        /// Every override follows one pattern: ExecuteRequestAsync receives a delegate taking the
        /// token it passes in (ct); the delegate awaits the V7 call with ConfigureAwait(false), so
        /// the continuation need not return to a captured context, and Map converts the wire
        /// result, here a HealthDTO, to the Models type. The Map overload is chosen by the
        /// compile-time type of its argument.
        /// </summary>
        public override Task<Models.SystemHealthResponse> SystemCheckHealth(CancellationToken cancellationToken) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await SystemHealthV7Async(ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Ping and version answer with a plain string, so the V7 result is returned as it is, with
        /// no Map step and no async lambda.
        /// </summary>
        public override Task<string> SystemPing(CancellationToken cancellationToken) =>
            ExecuteRequestAsync(ct => SystemPingV7Async(ct), cancellationToken);

        public override Task<string> SystemVersion(CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(ct => SystemVersionV7Async(ct), cancellationToken);

        /// <summary>
        /// Download and delete share one shape: both reach FileAsync and return the v7
        /// FileResponse, which Map turns into a Models.FileResponse, so a delete also yields a file
        /// answer.
        /// </summary>
        public override Task<Models.FileResponse> DocumentDownload(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await DocumentDownloadV7Async(documentId, externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.FileResponse> DocumentDelete(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await DocumentDeleteV7Async(documentId, externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Upload maps in both directions: Models.FileParameter becomes the v7 FileParameter before
        /// the request, and the PortalFileDTOV7 answer becomes Models.LeFileDto after it; the other
        /// arguments, including the optional order and the referenceIds sequence, are passed on as
        /// given.
        /// </summary>
        public override Task<Models.LeFileDto> DocumentUpload(Models.FileParameter uploadFile, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await DocumentUploadV7Async(Mapper.ElveriaApiMapper.Map(uploadFile), description, documentTitle, documentType, externeVorgangsNummer, groupId, order, referenceIds, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// The license file is mapped the same way before LicenseUploadV7Async is called;
        /// adminMailAddress is passed through as a plain string.
        /// </summary>
        public override Task<Models.LicenseUploadResponseDto> LicenseUpload(string adminMailAddress, Models.FileParameter fileParameter, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await LicenseUploadV7Async(adminMailAddress, Mapper.ElveriaApiMapper.Map(fileParameter), ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Here limit and offset are int? and are passed on as they are, whereas the per-process
        /// searches below take them as plain int.
        /// </summary>
        public override Task<Models.OrganisationSearchResponse> SearchOrganisation(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await OrganisationSearchV7Async(hauptIkNummer, ikNummer, kuerzel, limit, name, offset, status, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Check-in and check-out both return LeistungserbringerProcessResponseV7, which Map turns
        /// into Models.ProcessResponse; check-in also maps its request body first.
        /// </summary>
        public override Task<Models.ProcessResponse> ProcessCheckIn(Models.ProcessCheckInRequest processCheckInRequest, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await ProcessCheckinV7Async(Mapper.ElveriaApiMapper.Map(processCheckInRequest), ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Check-out has no body: vorgangsId forms the path and externeVorgangsNummer is sent as a
        /// query pair.
        /// </summary>
        public override Task<Models.ProcessResponse> ProcessCheckOut(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await ProcessCheckoutV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Only the anforderung and epg aggregates have overrides here; the other aggregate reads
        /// can be reached only through their V7 methods.
        /// </summary>
        public override Task<Models.AnforderungProcessGetResponse> ProcessAggregateAnforderungGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await ProcessAggregateAnforderungGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.EpgProcessGetResponse> ProcessAggregateEpgGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await ProcessAggregateEpgGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Both update overrides map the request to its V7 type before sending and map the answer
        /// back afterwards.
        /// </summary>
        public override Task<Models.AntwortResponse> AntwortUpdate(Models.AntwortUpdateRequest antwortUpdateRequest, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await AntwortUpdateV7Async(Mapper.ElveriaApiMapper.Map(antwortUpdateRequest), ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.BegehungsfallResponse> BegehungsfallListUpdate(Models.BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => Mapper.ElveriaApiMapper.Map(await BegehungsfallListUpdateV7Async(Mapper.ElveriaApiMapper.Map(begehungsfallListeUpdateRequest), ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// The per-process searches take limit and offset as int, so these always have a value, 0
        /// included, when handed to SendAsync; a null body marks a request without content, and
        /// each tuple pairs a query name with its value.
        /// </summary>
        public Task<BegehungsfallSearchResponseV7> BegehungsfallSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallSearchResponseV7>(HttpMethod.Get, "begehungsfall", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        /// <summary>
        /// Single and list updates use the same verb and differ only in path, "begehungsfall"
        /// versus "begehungsfall/liste", and in their request and answer types.
        /// </summary>
        public Task<BegehungsfallDTOV7> BegehungsfallUpdateV7Async(BegehungsfallUpdateRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallDTOV7>(HttpMethod.Put, "begehungsfall", body, cancellationToken);

        public Task<BegehungsfallResponseV7> BegehungsfallListUpdateV7Async(BegehungsfallListeUpdateRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallResponseV7>(HttpMethod.Put, "begehungsfall/liste", body, cancellationToken);

        /// <summary>
        /// Creating and updating an answer share the path "antwort" and differ only by POST versus
        /// PUT; reading answers instead goes under the process path of the given vorgangsId.
        /// </summary>
        public Task<AntwortResponseV7> AntwortCreateV7Async(CreateAntwortRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponseV7>(HttpMethod.Post, "antwort", body, cancellationToken);

        public Task<AntwortResponseV7> AntwortUpdateV7Async(AntwortUpdateRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponseV7>(HttpMethod.Put, "antwort", body, cancellationToken);

        public Task<AntwortResponseV7> AntwortGetV7Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/antwort", null, cancellationToken);

        /// <summary>
        /// vorgangsId is placed in the path through Segment, while externeVorgangsNummer is sent as
        /// a query pair, so both identifiers travel with the request.
        /// </summary>
        public Task<LeistungserbringerProcessResponseV7> ProcessGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId), null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<LeistungserbringerProcessResponseV7> ProcessCreateV7Async(LeistungserbringerProcessCreateRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV7>(HttpMethod.Post, "process", body, cancellationToken);

        /// <summary>
        /// Check-in sends its body to the fixed path "process/checkin"; unlike check-out, no
        /// identifier appears in the path.
        /// </summary>
        public Task<LeistungserbringerProcessResponseV7> ProcessCheckinV7Async(ProcessCheckInRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV7>(HttpMethod.Put, "process/checkin", body, cancellationToken);

        public Task<LeistungserbringerProcessResponseV7> ProcessCheckoutV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV7>(HttpMethod.Put, "process/" + ElveriaHttp.Segment(vorgangsId) + "/checkout", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        /// <summary>
        /// Each tuple's name matches the parameter it carries; the nullable DateTimeOffset filters
        /// come in Bis/Von pairs (erstelltAm, frist, updateDat) plus gesperrtAm on its own, and
        /// limit and offset are plain int, as in the per-process searches.
        /// </summary>
        public Task<LeistungserbringerProcessSearchResponseV7> ProcessSearchV7Async(string auftragsnummer, string bearbeiterBenutzerName, System.DateTimeOffset? erstelltAmBis, System.DateTimeOffset? erstelltAmVon, string fallNr, System.DateTimeOffset? fristBis, System.DateTimeOffset? fristVon, System.DateTimeOffset? gesperrtAm, string herkunft, string id, string ikNummer, int limit, string name, int offset, string status, System.DateTimeOffset? updateDatBis, System.DateTimeOffset? updateDatVon, string vorgangsStatus, string vorgangsTyp, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessSearchResponseV7>(HttpMethod.Get, "process", null, cancellationToken, ("auftragsnummer", auftragsnummer), ("bearbeiterBenutzerName", bearbeiterBenutzerName), ("erstelltAmBis", erstelltAmBis), ("erstelltAmVon", erstelltAmVon), ("fallNr", fallNr), ("fristBis", fristBis), ("fristVon", fristVon), ("gesperrtAm", gesperrtAm), ("herkunft", herkunft), ("id", id), ("ikNummer", ikNummer), ("limit", limit), ("name", name), ("offset", offset), ("status", status), ("updateDatBis", updateDatBis), ("updateDatVon", updateDatVon), ("vorgangsStatus", vorgangsStatus), ("vorgangsTyp", vorgangsTyp));

        /// <summary>
        /// Event search is the only V7 search that sends its criteria as a POST body instead of as
        /// query pairs.
        /// </summary>
        public Task<EventDataSearchResponseV7> EventRequestSearchV7Async(EventSearchRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<EventDataSearchResponseV7>(HttpMethod.Post, "event/search", body, cancellationToken);

        public Task<IcdSearchResponseV7> IcdSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<IcdSearchResponseV7>(HttpMethod.Get, "icd", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<FragenSearchResponseV7> FragenSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<FragenSearchResponseV7>(HttpMethod.Get, "fragen", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<ZeSearchResponseV7> ZeSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<ZeSearchResponseV7>(HttpMethod.Get, "ze", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<OpsSearchResponseV7> OpsSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<OpsSearchResponseV7>(HttpMethod.Get, "ops", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<VdpSearchResponseV7> VdpSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpSearchResponseV7>(HttpMethod.Get, "vdp", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<DocumentRequestSearchResponseV7> DocumentRequestSearchV7Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<DocumentRequestSearchResponseV7>(HttpMethod.Get, "documentrequest", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        /// <summary>
        /// These sub-resource reads take only vorgangsId, which goes into the path; they send no
        /// query pairs and no body.
        /// </summary>
        public Task<BegehungResponseV7> BegehungGetV7Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/begehung", null, cancellationToken);

        public Task<GutachterResponseV7> GutachterSearchV7Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<GutachterResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/gutachter", null, cancellationToken);

        public Task<AnsprechpartnerResponseV7> AnsprechpartnerGetV7Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AnsprechpartnerResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/ansprechpartner", null, cancellationToken);

        public Task<VdpResponseV7> ProcessVdpGetV7Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/vdp", null, cancellationToken);

        public Task<EmitResponseV7> ProcessEmitGetV7Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EmitResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/emit", null, cancellationToken);

        /// <summary>
        /// The aggregate reads differ only in the last path segment and the answer type; vorgangsId
        /// goes into the path and externeVorgangsNummer into the query.
        /// </summary>
        public Task<AnforderungProcessGetResponseV7> ProcessAggregateAnforderungGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AnforderungProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/anforderung", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<InformationProcessGetResponseV7> ProcessAggregateInformationGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<InformationProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/information", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<VdpProcessGetResponseV7> ProcessAggregateVdpGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/vdp", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<EmitProcessGetResponseV7> ProcessAggregateEmitGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EmitProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/emit", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<UblProcessGetResponseV7> ProcessAggregateUblGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<UblProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/ubl", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<VbtProcessGetResponseV7> ProcessAggregateVbtGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VbtProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/vbt", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<EpgProcessGetResponseV7> ProcessAggregateEpgGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EpgProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/epg", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<StrpruefungProcessGetResponseV7> ProcessAggregateStrpruefungGetV7Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<StrpruefungProcessGetResponseV7>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/strpruefung", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        /// <summary>
        /// Creating and updating this aggregate share the path "process/aggregate/strpruefung",
        /// differ by POST versus PUT, and both return the same type as the aggregate read.
        /// </summary>
        public Task<StrpruefungProcessGetResponseV7> ProcessAggregateStrpruefungCreateV7Async(StrpruefungProcessCreateRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<StrpruefungProcessGetResponseV7>(HttpMethod.Post, "process/aggregate/strpruefung", body, cancellationToken);

        public Task<StrpruefungProcessGetResponseV7> ProcessAggregateStrpruefungUpdateV7Async(StrpruefungProcessUpdateRequestV7 body, CancellationToken cancellationToken) =>
            _http.SendAsync<StrpruefungProcessGetResponseV7>(HttpMethod.Put, "process/aggregate/strpruefung", body, cancellationToken);

        /// <summary>
        /// The system calls take no arguments beyond the token; health is read as HealthDTO, while
        /// ping and version are read as string.
        /// </summary>
        public Task<HealthDTO> SystemHealthV7Async(CancellationToken cancellationToken) =>
            _http.SendAsync<HealthDTO>(HttpMethod.Get, "system/health", null, cancellationToken);

        public Task<string> SystemPingV7Async(CancellationToken cancellationToken) =>
            _http.SendAsync<string>(HttpMethod.Get, "system/ping", null, cancellationToken);

        public Task<string> SystemVersionV7Async(CancellationToken cancellationToken) =>
            _http.SendAsync<string>(HttpMethod.Get, "system/version", null, cancellationToken);

        /// <summary>
        /// Tuple names follow the parameter names one for one; limit and offset stay int? here.
        /// </summary>
        public Task<OrganisationSearchResponseV7> OrganisationSearchV7Async(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken) =>
            _http.SendAsync<OrganisationSearchResponseV7>(HttpMethod.Get, "organisation", null, cancellationToken, ("hauptIkNummer", hauptIkNummer), ("ikNummer", ikNummer), ("kuerzel", kuerzel), ("limit", limit), ("name", name), ("offset", offset), ("status", status));

        /// <summary>
        /// Form uploads go through PostFormAsync as name/value pairs; the file is the first pair
        /// here, while order stays int? and referenceIds stays a sequence, so how they are encoded
        /// is left to ElveriaHttp.
        /// </summary>
        public Task<PortalFileDTOV7> DocumentUploadV7Async(FileParameter file, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken) =>
            _http.PostFormAsync<PortalFileDTOV7>("document", cancellationToken, ("file", file), ("description", description), ("documentTitle", documentTitle), ("documentType", documentType), ("externeVorgangsNummer", externeVorgangsNummer), ("groupId", groupId), ("order", order), ("referenceIds", referenceIds), ("vorgangsId", vorgangsId));

        /// <summary>
        /// File answers are not deserialised: FileAsync receives ToFileResponse to wrap status,
        /// headers, stream and response, and documentId goes into the path while both process
        /// identifiers go into the query.
        /// </summary>
        public Task<FileResponse> DocumentDownloadV7Async(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Get, "document/" + ElveriaHttp.Segment(documentId), ToFileResponse, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer), ("vorgangsId", vorgangsId));

        public Task<FileResponse> DocumentDeleteV7Async(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Delete, "document/" + ElveriaHttp.Segment(documentId), ToFileResponse, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer), ("vorgangsId", vorgangsId));

        /// <summary>
        /// Acknowledges a document.
        /// </summary>
        public Task<FileResponse> DocumentAcknowledgeV7Async(string context, string docId, string referenceId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Post, "document/" + ElveriaHttp.Segment(docId) + "/acknowledge", ToFileResponse, cancellationToken, ("context", context), ("referenceId", referenceId));

        /// <summary>
        /// The license form lists adminMailAddress before the file, the reverse of the order in the
        /// document upload.
        /// </summary>
        public Task<LicenseUploadResponseDTOV7> LicenseUploadV7Async(string adminMailAddress, FileParameter file, CancellationToken cancellationToken) =>
            _http.PostFormAsync<LicenseUploadResponseDTOV7>("license", cancellationToken, ("adminMailAddress", adminMailAddress), ("file", file));

        /// <summary>
        /// Config lookups filter by the four query pairs mandant, module, paramName and tenant, and
        /// the answer is read as a ConfigContainer.
        /// </summary>
        public Task<ConfigContainer> ConfigGetAsync(string mandant, string module, string paramName, string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<ConfigContainer>(HttpMethod.Get, "config", null, cancellationToken, ("mandant", mandant), ("module", module), ("paramName", paramName), ("tenant", tenant));

        /// <summary>
        /// Cache clear uses DELETE and reads its answer as a bool; both cache calls take tenant as
        /// a query pair.
        /// </summary>
        public Task<bool> SystemCacheClearAsync(string cacheName, string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<bool>(HttpMethod.Delete, "system/cache", null, cancellationToken, ("cacheName", cacheName), ("tenant", tenant));

        public Task<ICollection<string>> SystemCacheGetCacheListAsync(string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<ICollection<string>>(HttpMethod.Get, "system/cache/list", null, cancellationToken, ("tenant", tenant));

        /// <summary>
        /// ToFileResponse always passes null for the client, so Client is null on these file
        /// answers; it hands the response object on with the stream, which keeps both reachable
        /// through the result.
        /// </summary>
        private static FileResponse ToFileResponse(int status, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, System.IDisposable response) =>
            new(status, headers, stream, null, response);
    }

    public partial class ApiException : System.Exception
    {
        /// <summary>
        /// The status code, response text and headers are set once here and exposed as read-only
        /// properties; message and inner exception go to System.Exception.
        /// </summary>
        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, System.Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public int StatusCode { get; }

        public string Response { get; }

        /// <summary>
        /// Headers stores the dictionary reference that was passed in, not a copy.
        /// </summary>
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }

    /// <summary>
    /// The v7 client's file answer: the model FileResponse with the client and response open to
    /// the mapper.
    /// </summary>
    public partial class FileResponse : Torrador.CaldaVex.Elveria.Models.FileResponse
    {
        /// <summary>
        /// The constructor passes all five values to the base and also stores client and response
        /// in properties of its own, which are read-only after construction.
        /// </summary>
        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, System.IDisposable client, System.IDisposable response)
            : base(statusCode, headers, stream, client, response)
        {
            Client = client;
            Response = response;
        }

        public System.IDisposable Client { get; }

        public System.IDisposable Response { get; }
    }

    public partial class FileParameter : Torrador.CaldaVex.Elveria.Models.FileParameter
    {
        /// <summary>
        /// FileParameter only forwards to its base; fileName and contentType default to null when
        /// omitted.
        /// </summary>
        public FileParameter(Stream data, string fileName = null, string contentType = null)
            : base(data, fileName, contentType)
        {
        }
    }
}
