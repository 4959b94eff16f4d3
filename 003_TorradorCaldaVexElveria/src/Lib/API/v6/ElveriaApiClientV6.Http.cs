/*
 * Supplies the transport for the version 6 portal client. Each V6Async method maps one operation
 * to a verb, a path under the v6 base URL and named query or form values, then passes them to the
 * shared ElveriaHttp. The public interface methods convert the common Models types to and from the
 * v6 types with ElveriaApiMapper around those calls. Public calls run through Call, so an
 * ApiException that ElveriaHttp raises through the factory given in the constructor is logged and
 * rethrown as ElveriaApiException. ApiException, FileResponse and FileParameter below are the v6
 * types that this factory, the file callback and the mapper work with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Torrador.CaldaVex.Elveria.Lib.Exceptions;

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    /// <summary>
    /// HTTP half of the version 6 client: one method per portal operation under "{apiUrl}/v6/"
    /// (see <see cref="ElveriaHttp"/> for the layout), and the members of the client interface that
    /// the other half leaves out. Operations that v6 does not know throw NotSupportedException, like
    /// their siblings in the other half.
    /// </summary>
    public partial class ElveriaApiClientV6
    {
        /// <summary>
        /// Built once per client with the v6 base URL and this namespace's ApiException factory;
        /// every V6Async method below sends through it.
        /// </summary>
        private readonly ElveriaHttp _http;

        /// <summary>
        /// Receives the error entry written for each ApiException that Call catches.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// The HttpClient is used as given; neither this class nor ElveriaHttp disposes it, so its
        /// lifetime stays with the caller.
        /// </summary>
        public ElveriaApiClientV6(HttpClient httpClient, string apiUrl, ILogger logger)
        {
            _logger = logger;
            _http = new ElveriaHttp(httpClient, apiUrl, Version, ElveriaHttp.CreateSettings(),
                (message, status, response, headers, inner) => new ApiException(message, status, response, headers, inner));
        }

        /// <summary>
        /// Builds and logs the exception; the caller throws it.
        /// </summary>
        private ElveriaApiException ThrowAndLogElveriaApiException(ApiException apiEx, string caller)
        {
            var ex = new ElveriaApiException(apiEx);
            // The caller's name fills the template, so the entry reads for example "An error
            // occurred in ElveriaApiClientV6::DocumentUpload", with the exception attached.
            _logger.LogError(ex, "An error occurred in {Class}::{Caller}", GetType().Name, caller);
            return ex;
        }

        /// <summary>
        /// Awaiting inside the try brings an ApiException from the send, the status check or the
        /// JSON read into the catch. Only ApiException is converted. Cancellation and mapper
        /// exceptions pass through unchanged and are not logged here.
        /// </summary>
        private async Task<T> Call<T>(Func<Task<T>> request, string caller)
        {
            try
            {
                return await request().ConfigureAwait(false);
            }
            catch (ApiException e)
            {
                // The log is written before the throw, so each failed call is logged here once,
                // even if the caller catches and ignores the exception.
                throw ThrowAndLogElveriaApiException(e, caller);
            }
        }

        /// <summary>
        /// The mapping runs after the await but still inside Call. Only the HTTP part raises
        /// ApiException; a mapper failure is not wrapped.
        /// </summary>
        public Task<Models.SystemHealthResponse> SystemCheckHealth(CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await SystemHealthV6Async(ct).ConfigureAwait(false)), "SystemCheckHealth");

        /// <summary>
        /// Ping and version answer in plain text, so the body is returned as sent. An empty body
        /// yields null, not an empty string.
        /// </summary>
        public Task<string> SystemPing(CancellationToken ct) =>
            Call(() => SystemPingV6Async(ct), "SystemPing");

        public Task<string> SystemVersion(CancellationToken ct) =>
            Call(() => SystemVersionV6Async(ct), "SystemVersion");

        /// <summary>
        /// The answer keeps the HTTP response open, so whoever receives the mapped FileResponse
        /// must dispose it to release the connection. On a 204 answer ElveriaHttp hands null to the
        /// mapper.
        /// </summary>
        public Task<Models.FileResponse> DocumentDownload(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await DocumentDownloadV6Async(documentId, externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), "DocumentDownload");

        /// <summary>
        /// A delete also goes through the file path, so any answer body arrives as an open stream
        /// that must be disposed like a download.
        /// </summary>
        public Task<Models.FileResponse> DocumentDelete(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await DocumentDeleteV6Async(documentId, externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), "DocumentDelete");

        /// <summary>
        /// The common FileParameter is first mapped to the v6 subclass. That subclass derives from
        /// Models.FileParameter, so PostFormAsync still recognises it as the file part.
        /// </summary>
        public Task<Models.LeFileDto> DocumentUpload(Models.FileParameter uploadFile, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await DocumentUploadV6Async(Mapper.ElveriaApiMapper.Map(uploadFile), description, documentTitle, documentType, externeVorgangsNummer, groupId, order, referenceIds, vorgangsId, ct).ConfigureAwait(false)), "DocumentUpload");

        public Task<Models.LicenseUploadResponseDto> LicenseUpload(string adminMailAddress, Models.FileParameter fileParameter, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await LicenseUploadV6Async(adminMailAddress, Mapper.ElveriaApiMapper.Map(fileParameter), ct).ConfigureAwait(false)), "LicenseUpload");

        /// <summary>
        /// limit and offset are nullable here; a null leaves its key out of the query entirely.
        /// </summary>
        public Task<Models.OrganisationSearchResponse> SearchOrganisation(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await OrganisationSearchV6Async(hauptIkNummer, ikNummer, kuerzel, limit, name, offset, status, ct).ConfigureAwait(false)), "SearchOrganisation");

        public Task<Models.ProcessResponse> ProcessCheckIn(Models.ProcessCheckInRequest processCheckInRequest, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await ProcessCheckinV6Async(Mapper.ElveriaApiMapper.Map(processCheckInRequest), ct).ConfigureAwait(false)), "ProcessCheckIn");

        /// <summary>
        /// vorgangsId goes into the path and externeVorgangsNummer into the query; a null or empty
        /// externeVorgangsNummer is dropped from the URL.
        /// </summary>
        public Task<Models.ProcessResponse> ProcessCheckOut(string externeVorgangsNummer, string vorgangsId, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await ProcessCheckoutV6Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), "ProcessCheckOut");

        /// <summary>
        /// These are expression-bodied and not async, so the NotSupportedException is thrown at the
        /// call itself rather than from an awaited task. Call is not involved, so nothing is
        /// logged.
        /// </summary>
        public Task<Models.AnforderungProcessGetResponse> ProcessAggregateAnforderungGet(string externeVorgangsNummer, string vorgangsId, CancellationToken ct) =>
            throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateAnforderungGet is not supported.");

        public Task<Models.EpgProcessGetResponse> ProcessAggregateEpgGet(string externeVorgangsNummer, string vorgangsId, CancellationToken ct) =>
            throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateEpgGet is not supported.");

        public Task<Models.AntwortResponse> AntwortUpdate(Models.AntwortUpdateRequest antwortUpdateRequest, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await AntwortUpdateV6Async(Mapper.ElveriaApiMapper.Map(antwortUpdateRequest), ct).ConfigureAwait(false)), "AntwortUpdate");

        public Task<Models.BegehungsfallResponse> BegehungsfallListUpdate(Models.BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await BegehungsfallListUpdateV6Async(Mapper.ElveriaApiMapper.Map(begehungsfallListeUpdateRequest), ct).ConfigureAwait(false)), "BegehungsfallListUpdate");

        public Task<Models.BegehungsfallSearchResponse> BegehungsfallSearch(int limit, int offset, string vorgangsId, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await BegehungsfallSearchV6Async(limit, offset, vorgangsId, ct).ConfigureAwait(false)), "BegehungsfallSearch");

        /// <summary>
        /// The boolean is read from the JSON body. An empty body gives false, because ElveriaHttp
        /// returns default for it.
        /// </summary>
        public Task<bool> CacheClear(string cacheName, string tenant, CancellationToken ct) =>
            Call(() => SystemCacheClearAsync(cacheName, tenant, ct), "CacheClear");

        /// <summary>
        /// An empty body gives null, not an empty collection.
        /// </summary>
        public Task<ICollection<string>> GetCacheNames(string tenant, CancellationToken ct) =>
            Call(() => SystemCacheGetCacheListAsync(tenant, ct), "GetCacheNames");

        /// <summary>
        /// All four values are optional query keys; with none set the request is just "config".
        /// </summary>
        public Task<Models.ConfigContainer> ConfigGet(string mandant, string module, string paramName, string tenant, CancellationToken ct) =>
            Call(async () => Mapper.ElveriaApiMapper.Map(await ConfigGetV6Async(mandant, module, paramName, tenant, ct).ConfigureAwait(false)), "ConfigGet");

/// <summary>
/// limit and offset are plain ints, so they are always sent, 0 included. With vorgangsId "V1",
/// limit 20 and offset 0 the path becomes "begehungsfall?vorgangsId=V1&amp;limit=20&amp;offset=0".
/// </summary>
public Task<BegehungsfallSearchResponse> BegehungsfallSearchV6Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallSearchResponse>(HttpMethod.Get, "begehungsfall", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<BegehungsfallDTO> BegehungsfallUpdateV6Async(BegehungsfallUpdateRequest body, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallDTO>(HttpMethod.Put, "begehungsfall", body, cancellationToken);

        public Task<BegehungsfallResponse> BegehungsfallListUpdateV6Async(BegehungsfallListeUpdateRequest body, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungsfallResponse>(HttpMethod.Put, "begehungsfall/liste", body, cancellationToken);

        public Task<AntwortResponse> AntwortCreateV6Async(CreateAntwortRequest body, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponse>(HttpMethod.Post, "antwort", body, cancellationToken);

        public Task<AntwortResponse> AntwortUpdateV6Async(AntwortUpdateRequest body, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponse>(HttpMethod.Put, "antwort", body, cancellationToken);

        /// <summary>
        /// Segment escapes the id, so reserved characters such as '/' stay inside one segment. A
        /// null id gives an empty segment: "process//antwort".
        /// </summary>
        public Task<AntwortResponse> AntwortGetV6Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AntwortResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/antwort", null, cancellationToken);

        /// <summary>
        /// externeVorgangsNummer is only a query value and is omitted when null or empty.
        /// </summary>
        public Task<LeistungserbringerProcessResponse> ProcessGetV6Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId), null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<LeistungserbringerProcessResponse> ProcessCreateV6Async(LeistungserbringerProcessCreateRequest body, CancellationToken cancellationToken) =>
            _http.SendAsync<LeistungserbringerProcessResponse>(HttpMethod.Post, "process", body, cancellationToken);

        public Task<ProcessResponse> ProcessCheckinV6Async(ProcessCheckInRequest body, CancellationToken cancellationToken) =>
            _http.SendAsync<ProcessResponse>(HttpMethod.Put, "process/checkin", body, cancellationToken);

        public Task<ProcessResponse> ProcessCheckoutV6Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<ProcessResponse>(HttpMethod.Put, "process/" + ElveriaHttp.Segment(vorgangsId) + "/checkout", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        /// <summary>
        /// Query order follows the tuple list, not the parameter list, and null dates and strings
        /// are omitted. DateTimeOffset values are written in invariant culture with milliseconds
        /// and offset, then escaped. With only limit 10, offset 0 and name "A B", the path ends
        /// "process?limit=10&amp;name=A%20B&amp;offset=0".
        /// </summary>
        public Task<ProcessSearchResponse> ProcessSearchV6Async(string auftragsnummer, string bearbeiterBenutzerName, System.DateTimeOffset? erstelltAmBis, System.DateTimeOffset? erstelltAmVon, string fallNr, System.DateTimeOffset? fristBis, System.DateTimeOffset? fristVon, System.DateTimeOffset? gesperrtAm, string herkunft, string id, string ikNummer, int limit, string name, int offset, System.DateTimeOffset? updateDatBis, System.DateTimeOffset? updateDatVon, string status, string vorgangsStatus, string vorgangsTyp, CancellationToken cancellationToken) =>
            _http.SendAsync<ProcessSearchResponse>(HttpMethod.Get, "process", null, cancellationToken, ("auftragsnummer", auftragsnummer), ("bearbeiterBenutzerName", bearbeiterBenutzerName), ("erstelltAmBis", erstelltAmBis), ("erstelltAmVon", erstelltAmVon), ("fallNr", fallNr), ("fristBis", fristBis), ("fristVon", fristVon), ("gesperrtAm", gesperrtAm), ("herkunft", herkunft), ("id", id), ("ikNummer", ikNummer), ("limit", limit), ("name", name), ("offset", offset), ("status", status), ("updateDatBis", updateDatBis), ("updateDatVon", updateDatVon), ("vorgangsStatus", vorgangsStatus), ("vorgangsTyp", vorgangsTyp));

        /// <summary>
        /// Unlike FragenSearch and OpsSearch, limit and offset are nullable here, so they can be
        /// left out of the query.
        /// </summary>
        public Task<IcdSearchResponse> IcdSearchV6Async(int? limit, int? offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<IcdSearchResponse>(HttpMethod.Get, "icd", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<FragenSearchResponse> FragenSearchV6Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<FragenSearchResponse>(HttpMethod.Get, "fragen", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<ZeSearchResponse> ZeSearchV6Async(int? limit, int? offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<ZeSearchResponse>(HttpMethod.Get, "ze", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<OpsSearchResponse> OpsSearchV6Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<OpsSearchResponse>(HttpMethod.Get, "ops", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<DocumentRequestSearchResponse> DocumentRequestSearchV6Async(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<DocumentRequestSearchResponse>(HttpMethod.Get, "documentrequest", null, cancellationToken, ("vorgangsId", vorgangsId), ("limit", limit), ("offset", offset));

        public Task<BegehungResponse> BegehungGetV6Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<BegehungResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/begehung", null, cancellationToken);

        public Task<GutachterResponse> GutachterSearchV6Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<GutachterResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/gutachter", null, cancellationToken);

        public Task<AnsprechpartnerResponse> AnsprechpartnerGetV6Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<AnsprechpartnerResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/ansprechpartner", null, cancellationToken);

        public Task<VdpResponse> ProcessVdpGetV6Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<VdpResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/vdp", null, cancellationToken);

        public Task<EmitResponse> ProcessEmitGetV6Async(string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EmitResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/emit", null, cancellationToken);

        public Task<EmitProcessGetResponse> ProcessAggregateEmitGetV6Async(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.SendAsync<EmitProcessGetResponse>(HttpMethod.Get, "process/" + ElveriaHttp.Segment(vorgangsId) + "/aggregate/emit", null, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer));

        public Task<HealthDTO> SystemHealthV6Async(CancellationToken cancellationToken) =>
            _http.SendAsync<HealthDTO>(HttpMethod.Get, "system/health", null, cancellationToken);

        public Task<string> SystemPingV6Async(CancellationToken cancellationToken) =>
            _http.SendAsync<string>(HttpMethod.Get, "system/ping", null, cancellationToken);

        public Task<string> SystemVersionV6Async(CancellationToken cancellationToken) =>
            _http.SendAsync<string>(HttpMethod.Get, "system/version", null, cancellationToken);

        public Task<OrganisationSearchResponse> OrganisationSearchV6Async(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken) =>
            _http.SendAsync<OrganisationSearchResponse>(HttpMethod.Get, "organisation", null, cancellationToken, ("hauptIkNummer", hauptIkNummer), ("ikNummer", ikNummer), ("kuerzel", kuerzel), ("limit", limit), ("name", name), ("offset", offset), ("status", status));

        /// <summary>
        /// referenceIds is sent as one "referenceIds" part per entry. Null fields such as an absent
        /// order or groupId are skipped. A present order is written as invariant text.
        /// </summary>
        public Task<LeFileDTO> DocumentUploadV6Async(FileParameter file, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken) =>
            _http.PostFormAsync<LeFileDTO>("document", cancellationToken, ("file", file), ("description", description), ("documentTitle", documentTitle), ("documentType", documentType), ("externeVorgangsNummer", externeVorgangsNummer), ("groupId", groupId), ("order", order), ("referenceIds", referenceIds), ("vorgangsId", vorgangsId));

        /// <summary>
        /// ToFileResponse receives the response while it is still open. ElveriaHttp disposes the
        /// response itself only on 204 or when an error is thrown.
        /// </summary>
        public Task<FileResponse> DocumentDownloadV6Async(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Get, "document/" + ElveriaHttp.Segment(documentId), ToFileResponse, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer), ("vorgangsId", vorgangsId));

        public Task<FileResponse> DocumentDeleteV6Async(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Delete, "document/" + ElveriaHttp.Segment(documentId), ToFileResponse, cancellationToken, ("externeVorgangsNummer", externeVorgangsNummer), ("vorgangsId", vorgangsId));

        /// <summary>
        /// Acknowledges a document.
        /// </summary>
        public Task<FileResponse> DocumentAcknowledgeV6Async(string context, string docId, string referenceId, CancellationToken cancellationToken) =>
            _http.FileAsync(HttpMethod.Post, "document/" + ElveriaHttp.Segment(docId) + "/acknowledge", ToFileResponse, cancellationToken, ("context", context), ("referenceId", referenceId));

        /// <summary>
        /// Parts are added in tuple order: the address as a text part, then the file part, named
        /// after FileName or "file" when it has none.
        /// </summary>
        public Task<LicenseUploadResponseDTO> LicenseUploadV6Async(string adminMailAddress, FileParameter file, CancellationToken cancellationToken) =>
            _http.PostFormAsync<LicenseUploadResponseDTO>("license", cancellationToken, ("adminMailAddress", adminMailAddress), ("file", file));

        public Task<ConfigContainer> ConfigGetV6Async(string mandant, string module, string paramName, string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<ConfigContainer>(HttpMethod.Get, "config", null, cancellationToken, ("mandant", mandant), ("module", module), ("paramName", paramName), ("tenant", tenant));

        /// <summary>
        /// This is a DELETE with both values in the query; a null or empty tenant is left out, so
        /// the request then carries only cacheName.
        /// </summary>
        public Task<bool> SystemCacheClearAsync(string cacheName, string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<bool>(HttpMethod.Delete, "system/cache", null, cancellationToken, ("cacheName", cacheName), ("tenant", tenant));

        public Task<ICollection<string>> SystemCacheGetCacheListAsync(string tenant, CancellationToken cancellationToken) =>
            _http.SendAsync<ICollection<string>>(HttpMethod.Get, "system/cache/list", null, cancellationToken, ("tenant", tenant));

        /// <summary>
        /// Null goes in as the client, so the shared HttpClient is never handed over for disposal.
        /// The open response is passed as the object that ElveriaHttp expects to be released
        /// together with the file.
        /// </summary>
        private static FileResponse ToFileResponse(int status, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, System.IDisposable response) =>
            new(status, headers, stream, null, response);
    }
    public partial class ApiException : System.Exception
    {
        /// <summary>
        /// Created through the factory passed to ElveriaHttp. The inner exception is null for a
        /// non-2xx status and the JsonException when a 2xx body could not be deserialized.
        /// </summary>
        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, System.Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            // The raw body text. ReadAsync reads it before the status check, so it is present even
            // when it would not parse.
            Response = response;
            // Response and content headers merged into one map; a content header with the same
            // name as a response header replaces it.
            Headers = headers;
        }

        public int StatusCode { get; }

        public string Response { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }

    /// <summary>
    /// The v7 client's file answer: the model FileResponse with the client and response open to
    /// the mapper.
    /// </summary>
    public partial class FileResponse : Torrador.CaldaVex.Elveria.Models.FileResponse
    {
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
        /// Adds nothing to the base. It gives the v6 calls and ElveriaApiMapper a v6-typed file
        /// parameter, which PostFormAsync still matches as a Models.FileParameter.
        /// </summary>
        public FileParameter(Stream data, string fileName = null, string contentType = null)
            : base(data, fileName, contentType)
        {
        }
    }
}
