/*
 * Sends every version 9 portal operation shown here through one shared ElveriaHttp instance. For
 * the operations the client overrides, it also converts between the program's Models types and the
 * V9 wire types. Each override wraps a lambda in ExecuteRequestAsync: ElveriaApiMapper turns the
 * model request into its V9 form, the matching V9Async method names an HTTP verb, a relative path
 * and its named pairs, and the mapper turns the V9 answer back into a model. JSON calls use
 * SendAsync, form uploads use PostFormAsync, and file answers use FileAsync, with ToFileResponse
 * building the result. ElveriaHttp is given the serializer settings and a factory that builds the
 * ApiException declared below, and the EVRARA namespace adds FileResponse, FileParameter and
 * ConfigContainer as subclasses of model and v7 types.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Torrador.CaldaVex.Elveria.Lib.API.v9.Mapper;

namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    /// <summary>
    /// HTTP half of the version 9 client: one method per portal operation under "{apiUrl}/v9/"
    /// (see <see cref="ElveriaHttp"/> for the layout), and the overrides for the operations that keep
    /// their shape across versions (system, documents, check-in/out, answers, organisations).
    /// </summary>
    internal partial class ElveriaApiClientV9
    {
        /// <summary>
        /// ElveriaHttp receives this value when each client is constructed. Because it is a static
        /// field, not readonly, it is read at that moment: a later assignment reaches only clients
        /// built afterwards, and it is shared by every instance.
        /// </summary>
        public static string Version = "v9";

        /// <summary>
        /// The one request pipeline that every V9 method below uses. It holds the HttpClient, base
        /// URL, version and serializer settings given to the constructor.
        /// </summary>
        private readonly ElveriaHttp _http;

        public ElveriaApiClientV9(HttpClient httpClient, string apiUrl, ILogger logger)
            : base(logger)
        {
            // The factory lambda only forwards its five arguments to this namespace's ApiException
            // constructor. Any exception ElveriaHttp builds through it therefore exposes
            // StatusCode, Response and Headers to callers.
            _http = new ElveriaHttp(httpClient, apiUrl, Version, JsonSerializerSettings,
                (message, status, response, headers, inner) => new ApiException(message, status, response, headers, inner));
        }

        private static Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings() => ElveriaHttp.CreateSettings();

        /// <summary>
        /// The lambda awaits the V9 call with the token that ExecuteRequestAsync hands it, not the
        /// outer cancellationToken. It maps the HealthDTO to the model only after the answer has
        /// been read. ConfigureAwait(false) keeps the continuation off any captured synchronization
        /// context.
        /// </summary>
        public override Task<Models.SystemHealthResponse> SystemCheckHealth(CancellationToken cancellationToken) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await SystemHealthV9Async(ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Ping and version need no mapper step, because the V9 methods already return the string
        /// that the base signature expects.
        /// </summary>
        public override Task<string> SystemPing(CancellationToken cancellationToken) =>
            ExecuteRequestAsync(ct => SystemPingV9Async(ct), cancellationToken);

        public override Task<string> SystemVersion(CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(ct => SystemVersionV9Async(ct), cancellationToken);

        /// <summary>
        /// Download and delete both reach FileAsync, so the answer is a FileResponse holding the
        /// response stream rather than parsed JSON. That object still passes through
        /// ElveriaApiMapper.Map before it is returned.
        /// </summary>
        public override Task<Models.FileResponse> DocumentDownload(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await DocumentDownloadV9Async(documentId, externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.FileResponse> DocumentDelete(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await DocumentDeleteV9Async(documentId, externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Two mapper calls bracket the upload. Map(uploadFile) first turns the model FileParameter
        /// into the EVRARA FileParameter that DocumentUploadV9Async takes. The PortalFileDTOV9 it
        /// returns is then mapped to a LeFileDto. The nullable order and the referenceIds sequence
        /// pass through unchanged.
        /// </summary>
        public override Task<Models.LeFileDto> DocumentUpload(Models.FileParameter uploadFile, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await DocumentUploadV9Async(ElveriaApiMapper.Map(uploadFile), description, documentTitle, documentType, externeVorgangsNummer, groupId, order, referenceIds, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.LicenseUploadResponseDto> LicenseUpload(string adminMailAddress, Models.FileParameter fileParameter, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await LicenseUploadV9Async(adminMailAddress, ElveriaApiMapper.Map(fileParameter), ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// The nullable limit and offset are forwarded as given, so a caller may leave paging unset
        /// here. The V9 list searches further down differ: their limit and offset are plain int.
        /// </summary>
        public override Task<Models.OrganisationSearchResponse> SearchOrganisation(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await OrganisationSearchV9Async(hauptIkNummer, ikNummer, kuerzel, limit, name, offset, status, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Check-in maps the model request to ProcessCheckInRequestV9 before the PUT, and maps the
        /// LeistungserbringerProcessResponseV9 answer to a ProcessResponse.
        /// </summary>
        public override Task<Models.ProcessResponse> ProcessCheckIn(Models.ProcessCheckInRequest processCheckInRequest, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await ProcessCheckinV9Async(ElveriaApiMapper.Map(processCheckInRequest), ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.ProcessResponse> ProcessCheckOut(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await ProcessCheckoutV9Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// These two overrides reach the aggregate endpoints through the mapper. The other
        /// ProcessAggregate V9Async methods below return V9 types with no mapping step.
        /// </summary>
        public override Task<Models.AnforderungProcessGetResponse> ProcessAggregateAnforderungGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await ProcessAggregateAnforderungGetV9Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.EpgProcessGetResponse> ProcessAggregateEpgGet(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await ProcessAggregateEpgGetV9Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// Answer updates and Begehungsfall list updates are PUTs. Each maps the model request to
        /// its V9 body before sending and maps the V9 response back afterwards.
        /// </summary>
        public override Task<Models.AntwortResponse> AntwortUpdate(Models.AntwortUpdateRequest antwortUpdateRequest, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await AntwortUpdateV9Async(ElveriaApiMapper.Map(antwortUpdateRequest), ct).ConfigureAwait(false)), cancellationToken);

        public override Task<Models.BegehungsfallResponse> BegehungsfallListUpdate(Models.BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, CancellationToken cancellationToken = default) =>
            ExecuteRequestAsync(async ct => ElveriaApiMapper.Map(await BegehungsfallListUpdateV9Async(ElveriaApiMapper.Map(begehungsfallListeUpdateRequest), ct).ConfigureAwait(false)), cancellationToken);

        /// <summary>
        /// The list searches send a null body and pass vorgangsId, limit and offset as named pairs
        /// after the relative path. Limit and offset are plain int, so every caller supplies both.
        /// </summary>
        public Task<BegehungsfallSearchResponseV9> BegehungsfallSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallSearchResponseV9>(HttpMethod.Get, "begehungsfall", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        /// <summary>
        /// Updating one Begehungsfall and updating the list both use PUT, but on different paths,
        /// "begehungsfall" and "begehungsfall/liste". The first answers with a single DTO, the
        /// second with a list response.
        /// </summary>
        public Task<BegehungsfallDTOV9> BegehungsfallUpdateV9Async(BegehungsfallUpdateRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallDTOV9>(HttpMethod.Put, "begehungsfall", body, cancellationToken);

        public Task<BegehungsfallResponseV9> BegehungsfallListUpdateV9Async(BegehungsfallListeUpdateRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallResponseV9>(HttpMethod.Put, "begehungsfall/liste", body, cancellationToken);

        /// <summary>
        /// Creating and updating an answer hit the same "antwort" path and are told apart only by
        /// POST versus PUT. Reading answers uses the process-scoped path instead.
        /// </summary>
        public Task<AntwortResponseV9> AntwortCreateV9Async(CreateAntwortRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponseV9>(HttpMethod.Post, "antwort", body, cancellationToken);

        public Task<AntwortResponseV9> AntwortUpdateV9Async(AntwortUpdateRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponseV9>(HttpMethod.Put, "antwort", body, cancellationToken);

        /// <summary>
        /// Ids placed in the path pass through ElveriaHttp.Segment before concatenation, whereas
        /// ids sent as named pairs are handed over as plain values.
        /// </summary>
        public Task<AntwortResponseV9> AntwortGetV9Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/antwort", null, cancellationToken);

        /// <summary>
        /// The process read, like the aggregate reads, names the process twice: vorgangsId in the
        /// path and externeVorgangsNummer as a named pair.
        /// </summary>
        public Task<LeistungserbringerProcessResponseV9> ProcessGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId), null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<LeistungserbringerProcessResponseV9> ProcessCreateV9Async(LeistungserbringerProcessCreateRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV9>(HttpMethod.Post, "process", body, cancellationToken);

        public Task<LeistungserbringerProcessResponseV9> ProcessCheckinV9Async(ProcessCheckInRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV9>(HttpMethod.Put, "process/checkin", body, cancellationToken);

        /// <summary>
        /// Check-out is a PUT with a null body. The path carries vorgangsId and the only pair
        /// carries externeVorgangsNummer.
        /// </summary>
        public Task<LeistungserbringerProcessResponseV9> ProcessCheckoutV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponseV9>(HttpMethod.Put, "process/" + ElveriaHttp.Segment(vorgangsId) + "/checkout", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        /// <summary>
        /// The nineteen filters go out as named pairs in parameter order. The nullable dates and
        /// the strings may be null, while limit and offset are plain int and always carry a value.
        /// </summary>
        public Task<LeistungserbringerProcessSearchResponseV9> ProcessSearchV9Async(string auftragsnummer, string bearbeiterBenutzerName, System.DateTimeOffset? erstelltAmBis, System.DateTimeOffset? erstelltAmVon, string fallNr, System.DateTimeOffset? fristBis, System.DateTimeOffset? fristVon, System.DateTimeOffset? gesperrtAm, string herkunft, string id, string ikNummer, int limit, string name, int offset, string status, System.DateTimeOffset? updateDatBis, System.DateTimeOffset? updateDatVon, string vorgangsStatus, string vorgangsTyp, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessSearchResponseV9>(HttpMethod.Get, "process", null, cancellationToken, ("auftragsnummer", auftragsnummer), ("bearbeiterBenutzerName", bearbeiterBenutzerName), ("erstelltAmBis", erstelltAmBis), ("erstelltAmVon", erstelltAmVon), ("fallNr", fallNr), ("fristBis", fristBis), ("fristVon", fristVon), ("gesperrtAm", gesperrtAm), ("herkunft", herkunft), ("id", id), ("ikNummer", ikNummer), ("limit", limit), ("name", name), ("offset", offset), ("status", status), ("updateDatBis", updateDatBis), ("updateDatVon", updateDatVon), ("vorgangsStatus", vorgangsStatus), ("vorgangsTyp", vorgangsTyp));

        /// <summary>
        /// Event search is the one search here sent as a POST, with its filters in an
        /// EventSearchRequestV9 body instead of named pairs.
        /// </summary>
        public Task<EventDataSearchResponseV9> EventRequestSearchV9Async(EventSearchRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<EventDataSearchResponseV9>(HttpMethod.Post, "event/search", body, cancellationToken);

        /// <summary>
        /// The Icd, Fragen, Ze, Ops, Vdp and DocumentRequest searches share this shape. Only the
        /// relative path and the response type differ.
        /// </summary>
        public Task<IcdSearchResponseV9> IcdSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<IcdSearchResponseV9>(HttpMethod.Get, "icd", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<FragenSearchResponseV9> FragenSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<FragenSearchResponseV9>(HttpMethod.Get, "fragen", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<ZeSearchResponseV9> ZeSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<ZeSearchResponseV9>(HttpMethod.Get, "ze", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<OpsSearchResponseV9> OpsSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<OpsSearchResponseV9>(HttpMethod.Get, "ops", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<VdpSearchResponseV9> VdpSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpSearchResponseV9>(HttpMethod.Get, "vdp", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<DocumentRequestSearchResponseV9> DocumentRequestSearchV9Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<DocumentRequestSearchResponseV9>(HttpMethod.Get, "documentrequest", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        /// <summary>
        /// These reads take only vorgangsId, placed in the path after "process/", and send no named
        /// pairs.
        /// </summary>
        public Task<BegehungResponseV9> BegehungGetV9Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/begehung", null, cancellationToken);

        public Task<GutachterResponseV9> GutachterSearchV9Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<GutachterResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/gutachter", null, cancellationToken);

        public Task<AnsprechpartnerResponseV9> AnsprechpartnerGetV9Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AnsprechpartnerResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/ansprechpartner", null, cancellationToken);

        public Task<VdpResponseV9> ProcessVdpGetV9Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/vdp", null, cancellationToken);

        public Task<EmitResponseV9> ProcessEmitGetV9Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EmitResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/emit", null, cancellationToken);

        /// <summary>
        /// Eight aggregate reads follow one pattern: a GET on
        /// "process/{vorgangsId}/aggregate/{name}" with externeVorgangsNummer as a pair. Only the
        /// path suffix and the response type change.
        /// </summary>
        public Task<AnforderungProcessGetResponseV9> ProcessAggregateAnforderungGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AnforderungProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/anforderung", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<InformationProcessGetResponseV9> ProcessAggregateInformationGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<InformationProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/information", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<VdpProcessGetResponseV9> ProcessAggregateVdpGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/vdp", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<EmitProcessGetResponseV9> ProcessAggregateEmitGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EmitProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/emit", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<UblProcessGetResponseV9> ProcessAggregateUblGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<UblProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/ubl", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<VbtProcessGetResponseV9> ProcessAggregateVbtGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VbtProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/vbt", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<EpgProcessGetResponseV9> ProcessAggregateEpgGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EpgProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/epg", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<StrpruefungProcessGetResponseV9> ProcessAggregateStrpruefungGetV9Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<StrpruefungProcessGetResponseV9>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/strpruefung", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        /// <summary>
        /// Create (POST) and update (PUT) of the Strpruefung aggregate carry no vorgangsId in the
        /// path or in pairs, so anything that identifies the process must be in the body. Both
        /// answer with the same type as the Strpruefung read.
        /// </summary>
        public Task<StrpruefungProcessGetResponseV9> ProcessAggregateStrpruefungCreateV9Async(StrpruefungProcessCreateRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<StrpruefungProcessGetResponseV9>(HttpMethod.Post, "process/aggregate/strpruefung", body, cancellationToken);

        public Task<StrpruefungProcessGetResponseV9> ProcessAggregateStrpruefungUpdateV9Async(StrpruefungProcessUpdateRequestV9 body, CancellationToken cancellationToken) =>
            _http.SendAsync<StrpruefungProcessGetResponseV9>(HttpMethod.Put, "process/aggregate/strpruefung", body, cancellationToken);

        /// <summary>
        /// The HealthDTO here is the type from this namespace; SystemCheckHealth maps it to the
        /// model response.
        /// </summary>
        public Task<HealthDTO> SystemHealthV9Async(CancellationToken cancellationToken) =>
            _http.SendAsync<HealthDTO>(HttpMethod.Get, "system/health", null, cancellationToken);

        public Task<string> SystemPingV9Async(CancellationToken cancellationToken) =>
            _http.SendAsync<string>(HttpMethod.Get, "system/ping", null, cancellationToken);

        public Task<string> SystemVersionV9Async(CancellationToken cancellationToken) =>
            _http.SendAsync<string>(HttpMethod.Get, "system/version", null, cancellationToken);

        public Task<OrganisationSearchResponseV9> OrganisationSearchV9Async(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken) =>
            _http.SendAsync<OrganisationSearchResponseV9>(HttpMethod.Get, "organisation", null, cancellationToken, ("hauptIkNummer", hauptIkNummer), ("ikNummer", ikNummer), ("kuerzel", kuerzel), ("limit", limit), ("name", name), ("offset", offset), ("status", status));

        /// <summary>
        /// PostFormAsync sends the upload as a form. The file and each argument become a named
        /// part, including the nullable order and the referenceIds sequence. The pair names are the
        /// field names the portal receives.
        /// </summary>
        public Task<PortalFileDTOV9> DocumentUploadV9Async(EVRARA_Elveria_Api_V9.Client.FileParameter file, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken) =>
            _http.PostFormAsync<PortalFileDTOV9>("document", cancellationToken, ("file", file), ("description", description), ("documentTitle", documentTitle), ("documentType", documentType), ("externeVorgangsNummer", externeVorgangsNummer), ("groupId", groupId), ("order", order), ("referenceIds", referenceIds), ("vorgangsId", vorgangsId));

        /// <summary>
        /// FileAsync hands status, headers, stream and response to ToFileResponse instead of
        /// deserializing. The returned FileResponse therefore holds the open stream and the
        /// response object.
        /// </summary>
        public Task<EVRARA_Elveria_Api_V9.Client.FileResponse> DocumentDownloadV9Async(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Get, "document/" + ElveriaHttp.Segment(documentId), ToFileResponse, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer), ("vorgangsId", vorgangsId));

        /// <summary>
        /// Delete uses the same document path and the same factory as download, so the answer to
        /// the DELETE also comes back as a stream.
        /// </summary>
        public Task<EVRARA_Elveria_Api_V9.Client.FileResponse> DocumentDeleteV9Async(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Delete, "document/" + ElveriaHttp.Segment(documentId), ToFileResponse, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer), ("vorgangsId", vorgangsId));

        /// <summary>
        /// The acknowledgement kept its v7 schema in the v9 API.
        /// </summary>
        public Task<EVRARA_Elveria_Api_V9.Client.FileResponse> DocumentAcknowledgeV7Async(string context, string docId, string referenceId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Post, "document/" + ElveriaHttp.Segment(docId) + "/acknowledge", ToFileResponse, cancellationToken, ("context", context), ("referenceId", referenceId));

        /// <summary>
        /// The licence upload is a form post with the mail address placed before the file part, the
        /// reverse of the document upload's order.
        /// </summary>
        public Task<LicenseUploadResponseDTOV9> LicenseUploadV9Async(string adminMailAddress, EVRARA_Elveria_Api_V9.Client.FileParameter file, CancellationToken cancellationToken) =>
            _http.PostFormAsync<LicenseUploadResponseDTOV9>("license", cancellationToken, ("adminMailAddress", adminMailAddress), ("file", file));

        /// <summary>
        /// The config and cache calls return V9 or plain types directly, with no V9 suffix and no
        /// mapper step. Each sends tenant as a named pair.
        /// </summary>
        public Task<EVRARA_Elveria_Api_V9.Client.ConfigContainer> ConfigGetAsync(string mandant, string module, string paramName, string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<EVRARA_Elveria_Api_V9.Client.ConfigContainer>(HttpMethod.Get, "config", null, cancellationToken, ("mandant", mandant), ("module", module), ("paramName", paramName), ("tenant", tenant));

        /// <summary>
        /// Clearing a cache is a DELETE whose JSON answer is read as a bool.
        /// </summary>
        public Task<bool> SystemCacheClearAsync(string cacheName, string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<bool>(HttpMethod.Delete, "system/cache", null, cancellationToken, ("cacheName", cacheName), ("tenant", tenant));

        public Task<ICollection<string>> SystemCacheGetCacheListAsync(string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<ICollection<string>>(HttpMethod.Get, "system/cache/list", null, cancellationToken, ("tenant", tenant));

        /// <summary>
        /// The parameter list matches what FileAsync passes to its factory. Null is given for the
        /// client, so the result's Client is null and only the response object travels with the
        /// stream.
        /// </summary>
        private static EVRARA_Elveria_Api_V9.Client.FileResponse ToFileResponse(int status, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, System.IDisposable response) =>
            new(status, headers, stream, null, response);
    }

    public partial class ApiException : System.Exception
    {
        /// <summary>
        /// The message and inner exception go to the base Exception. The HTTP details go into
        /// get-only properties, so they are fixed once the exception is built.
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
        /// The dictionary is stored by reference as passed, not copied into a new one.
        /// </summary>
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }
}

namespace EVRARA_Elveria_Api_V9.Client
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The v9 client's file answer: the model FileResponse with the client and response open to
    /// the mapper.
    /// </summary>
    public partial class FileResponse : Torrador.CaldaVex.Elveria.Models.FileResponse
    {
        /// <summary>
        /// The client and response are passed to the base constructor and are also kept in this
        /// subclass's own get-only properties.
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
        /// fileName and contentType default to null and go unchanged to the base, so a parameter
        /// built from a stream alone has neither.
        /// </summary>
        public FileParameter(Stream data, string fileName = null, string contentType = null)
            : base(data, fileName, contentType)
        {
        }
    }

    public partial class ConfigContainer : Torrador.CaldaVex.Elveria.Lib.API.v7.ConfigContainer
    {
    }
}
