using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.CaldaVex.Elveria.Interfaces;
using Torrador.CaldaVex.Elveria.Lib.API;
using Torrador.CaldaVex.Elveria.Lib.Exceptions;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Attributes;
using Torrador.IXROVO.Common.Extensions;

namespace Torrador.CaldaVex.Elveria.Lib
{
    /// <summary>
    /// Sits between ElveriaClient and the versioned API clients: it builds the v6, v7 or v9 client
    /// on the shared HttpClient for the chosen version (the newest when none is given) and hands
    /// every call to it. SetElveriaVersion swaps the client.
    /// </summary>
    public class ElveriaClientMiddleware
    {
        /// <summary>
        /// The portal API versions; the value is the version's path segment under the API URL.
        /// </summary>
        public enum ElveriaVersion
        {
            [EnumValue("v6")]
            V6,

            [EnumValue("v7")]
            V7,

            [EnumValue("v9")]
            V9,
        }

        private readonly HttpClient _httpClient;
        private readonly string _apiUrl;
        private readonly ILogger _logger;
        private readonly PerformContext _context;
        private ElveriaVersion _version;
        private IElveriaApiClient _client;

        public ElveriaClientMiddleware(HttpClient httpClient, string apiUrl, ILogger logger, PerformContext context,
            ElveriaVersion? elveriaVersion)
        {
            _httpClient = httpClient;
            _apiUrl = apiUrl;
            _logger = logger;
            _context = context;
            SetElveriaVersion(elveriaVersion ?? Enum.GetValues<ElveriaVersion>()[^1]);
        }

        public void SetElveriaVersion(ElveriaVersion version)
        {
            _client = version switch
            {
                ElveriaVersion.V6 => new API.v6.ElveriaApiClientV6(_httpClient, _apiUrl, _logger),
                ElveriaVersion.V7 => new API.v7.ElveriaApiClientV7(_httpClient, _apiUrl, _logger),
                ElveriaVersion.V9 => new API.v9.ElveriaApiClientV9(_httpClient, _apiUrl, _logger),
                _ => throw new ElveriaClientMiddlewareException("Unknown Elveria version " + version)
            };
            _version = version;
            _logger.LogDebug(_context?.BackgroundJob.Id, "ElveriaClientMiddleware uses {ElveriaVersion}", version.Value());
        }

        public string GetElveriaVersion() => _version.Value();

        /// <summary>
        /// Resets the portal's cached properties; the same call in every version.
        /// </summary>
        public Task<string> SystemResetPropertiesAsync(CancellationToken cancellationToken) =>
            new ElveriaHttp(_httpClient, _apiUrl, GetElveriaVersion(), ElveriaHttp.CreateSettings(),
                    (message, status, response, headers, inner) => new ElveriaApiException(message, inner)
                        { StatusCode = status, Response = response, Headers = headers })
                .SendAsync<string>(HttpMethod.Post, "system/properties/reset", null, cancellationToken);

        public Task<SystemHealthResponse> SystemCheckHealth(CancellationToken cancellationToken) =>
            _client.SystemCheckHealth(cancellationToken);

        public Task<string> SystemPingAsync(CancellationToken cancellationToken) =>
            _client.SystemPing(cancellationToken);

        public Task<string> SystemVersionAsync(CancellationToken cancellationToken) =>
            _client.SystemVersion(cancellationToken);

        public Task<bool> CacheClearAsync(string cacheName, string tenant, CancellationToken cancellationToken) =>
            _client.CacheClear(cacheName, tenant, cancellationToken);

        public Task<ICollection<string>> GetCacheNamesAsync(string tenant, CancellationToken cancellationToken) =>
            _client.GetCacheNames(tenant, cancellationToken);

        public Task<ConfigContainer> ConfigGetAsync(string mandant, string module, string paramName, string tenant, CancellationToken cancellationToken) =>
            _client.ConfigGet(mandant, module, paramName, tenant, cancellationToken);

        public Task<FileResponse> DocumentDownloadAsync(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.DocumentDownload(documentId, externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<FileResponse> DocumentDeleteAsync(string documentId, string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.DocumentDelete(documentId, externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<LeFileDto> DocumentUploadAsync(FileParameter uploadFile, string description, string documentTitle, string documentType, string externeVorgangsNummer, string groupId, int? order, IEnumerable<string> referenceIds, string vorgangsId, CancellationToken cancellationToken) =>
            _client.DocumentUpload(uploadFile, description, documentTitle, documentType, externeVorgangsNummer, groupId, order, referenceIds, vorgangsId, cancellationToken);

        public Task<FileResponse> DocumentAcknowledgeAsync(string context, string docId, string referenceId, CancellationToken cancellationToken) =>
            _client.DocumentAcknowledge(context, docId, referenceId, cancellationToken);

        public Task<DocumentRequestSearchResponse> DocumentRequestSearchAsync(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.DocumentRequestSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<LicenseUploadResponseDto> LicenseUploadAsync(string adminMailAddress, FileParameter fileParameter, CancellationToken cancellationToken) =>
            _client.LicenseUpload(adminMailAddress, fileParameter, cancellationToken);

        public Task<OrganisationSearchResponse> SearchOrganisationAsync(string hauptIkNummer, string ikNummer, string kuerzel, int? limit, string name, int? offset, string status, CancellationToken cancellationToken) =>
            _client.SearchOrganisation(hauptIkNummer, ikNummer, kuerzel, limit, name, offset, status, cancellationToken);

        public Task<ProcessResponse> ProcessCheckinAsync(ProcessCheckInRequest processCheckInRequest, CancellationToken cancellationToken) =>
            _client.ProcessCheckIn(processCheckInRequest, cancellationToken);

        public Task<ProcessResponse> ProcessCheckoutAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessCheckOut(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<ProcessResponse> ProcessGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<ProcessResponse> ProcessCreateAsync(ProcessCreateRequest processCreateRequest, CancellationToken cancellationToken) =>
            _client.ProcessCreate(processCreateRequest, cancellationToken);

        public Task<ProcessSearchResponse> ProcessSearchAsync(string auftragsnummer, string bearbeiterBenutzerName, DateTimeOffset? erstelltAmBis, DateTimeOffset? erstelltAmVon, string fallNr, DateTimeOffset? fristBis, DateTimeOffset? fristVon, DateTimeOffset? gesperrtAm, string herkunft, string id, string ikNummer, int limit, string name, int offset, DateTimeOffset? updateDatBis, DateTimeOffset? updateDatVon, string status, string vorgangsStatus, string vorgangsTyp, CancellationToken cancellationToken) =>
            _client.ProcessSearch(auftragsnummer, bearbeiterBenutzerName, erstelltAmBis, erstelltAmVon, fallNr, fristBis, fristVon, gesperrtAm, herkunft, id, ikNummer, limit, name, offset, updateDatBis, updateDatVon, status, vorgangsStatus, vorgangsTyp, cancellationToken);

        public Task<AntwortResponse> AntwortCreateAsync(CreateAntwortRequest antwortCreateRequest, CancellationToken cancellationToken) =>
            _client.AntwortCreate(antwortCreateRequest, cancellationToken);

        public Task<AntwortResponse> AntwortGetAsync(string vorgangsId, CancellationToken cancellationToken) =>
            _client.AntwortGet(vorgangsId, cancellationToken);

        public Task<AntwortResponse> AntwortUpdateAsync(AntwortUpdateRequest antwortUpdateRequest, CancellationToken cancellationToken) =>
            _client.AntwortUpdate(antwortUpdateRequest, cancellationToken);

        public Task<BegehungResponse> BegehungGetAsync(string vorgangsId, CancellationToken cancellationToken) =>
            _client.BegehungGet(vorgangsId, cancellationToken);

        public Task<BegehungsfallResponse> BegehungsfallListUpdateAsync(BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, CancellationToken cancellationToken) =>
            _client.BegehungsfallListUpdate(begehungsfallListeUpdateRequest, cancellationToken);

        public Task<BegehungsfallSearchResponse> BegehungsfallSearchAsync(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.BegehungsfallSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<BegehungsfallDto> BegehungsfallUpdateAsync(BegehungsfallUpdateRequest begehungsfallUpdateRequest, CancellationToken cancellationToken) =>
            _client.BegehungsfallUpdate(begehungsfallUpdateRequest, cancellationToken);

        public Task<EventDataSearchResponse> EventRequestSearchAsync(EventSearchRequest eventSearchRequest, CancellationToken cancellationToken) =>
            _client.EventSearch(eventSearchRequest, cancellationToken);

        public Task<FragenSearchResponse> FragenSearchAsync(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.FragenSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<IcdSearchResponse> IcdSearchAsync(int? limit, int? offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.IcdSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<ZeSearchResponse> ZeSearchAsync(int? limit, int? offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ZeSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<OpsSearchResponse> OpsSearchAsync(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.OpsSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<VdpSearchResponse> VdpSearchAsync(int limit, int offset, string vorgangsId, CancellationToken cancellationToken) =>
            _client.VdpSearch(limit, offset, vorgangsId, cancellationToken);

        public Task<GutachterResponse> GutachterSearchAsync(string vorgangsId, CancellationToken cancellationToken) =>
            _client.GutachterSearch(vorgangsId, cancellationToken);

        public Task<AnsprechpartnerResponse> AnsprechpartnerGetAsync(string vorgangsId, CancellationToken cancellationToken) =>
            _client.AnsprechpartnerGet(vorgangsId, cancellationToken);

        public Task<VdpResponse> ProcessVdpGetAsync(string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessVdpGet(vorgangsId, cancellationToken);

        public Task<EmitResponse> ProcessEmitGetAsync(string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessEmitGet(vorgangsId, cancellationToken);

        public Task<AnforderungProcessGetResponse> ProcessAnforderungGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateAnforderungGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<InformationProcessGetResponse> ProcessAggregateInformationGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateInformationGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<VdpProcessGetResponse> ProcessAggregateVdpGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateVdpGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<EmitProcessGetResponse> ProcessAggregateEmitGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateEmitGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<UblProcessGetResponse> ProcessAggregateUblGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateUblGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<VbtProcessGetResponse> ProcessAggregateVbtGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateVbtGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<EpgProcessGetResponse> ProcessAggregateEpgGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateEpgGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungGetAsync(string externeVorgangsNummer, string vorgangsId, CancellationToken cancellationToken) =>
            _client.ProcessAggregateStrpruefungGet(externeVorgangsNummer, vorgangsId, cancellationToken);

        public Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungCreateAsync(StrpruefungProcessCreateRequest request, CancellationToken cancellationToken) =>
            _client.ProcessAggregateStrpruefungCreate(request, cancellationToken);

        public Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungUpdateAsync(StrpruefungProcessUpdateRequest request, CancellationToken cancellationToken) =>
            _client.ProcessAggregateStrpruefungUpdate(request, cancellationToken);
    }
}
