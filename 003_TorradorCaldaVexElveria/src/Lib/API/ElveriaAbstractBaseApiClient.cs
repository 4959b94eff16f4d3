/*
 * Provides a base class for Elveria API clients in which each operation of IElveriaApiClient is a
 * virtual method that, by default, returns a completed task with a null result (false for
 * CacheClear), so a derived client overrides only the operations it supports. The protected
 * ExecuteRequestAsync is offered to derived classes to wrap a request: it awaits the delegate and
 * turns any exception into an ElveriaApiException. Three private helpers build that exception, log
 * it through the shared logger and hand it back, and ExecuteRequestAsync throws it. The logger
 * given to the constructor is the only state, and it is read only on these failure paths.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Torrador.CaldaVex.Elveria.Interfaces;
using Torrador.CaldaVex.Elveria.Lib.Exceptions;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.CaldaVex.Elveria.Lib.API
{
    public abstract class ElveriaAbstractBaseApiClient : IElveriaApiClient
    {
        /// <summary>
        /// Set once by the constructor; only the three error helpers write to it.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Called from derived client constructors; the logger passed here receives every error
        /// entry that ExecuteRequestAsync produces.
        /// </summary>
        protected ElveriaAbstractBaseApiClient(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Wraps a v7 ApiException so its status code, headers and response body carry over, logs
        /// it and returns it for the caller to throw. The compiler fills caller with the calling
        /// member's name, and for the calls in this class that is ExecuteRequestAsync. Unlike the
        /// other two overloads, this one logs GetType().Name, the runtime class of the derived
        /// client.
        /// </summary>
        private ElveriaApiException ThrowAndLogElveriaApiException(API.v7.ApiException apiEx, 
            [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            var ex = new ElveriaApiException(apiEx);

            _logger.LogError(ex, "An error occurred in {Class}::{Caller}", GetType().Name, caller);

            return ex;
        }
        
        /// <summary>
        /// Same as the v7 overload, but the class logged is the base type of the runtime class. For
        /// a client deriving directly from this class, that is ElveriaAbstractBaseApiClient, not
        /// the concrete client's name.
        /// </summary>
        private ElveriaApiException ThrowAndLogElveriaApiException(API.v9.ApiException apiEx, 
            [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            var ex = new ElveriaApiException(apiEx);

            _logger.LogError(ex, "An error occurred in {Class}::{Caller}", 
                GetType().BaseType?.Name ?? "ElveriaAbstractBaseApiClient", caller);

            return ex;
        }
        
        /// <summary>
        /// Handles any other exception, including cancellation. The message is copied and the
        /// original is kept as InnerException, but there are no HTTP details, so Response is empty,
        /// Headers is an empty dictionary and StatusCode stays 0. ToString then prints the generic
        /// report.
        /// </summary>
        private ElveriaApiException ThrowAndLogElveriaApiException(Exception outerEx, 
            [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            var ex = new ElveriaApiException(outerEx.Message, outerEx);

            _logger.LogError(ex, "An general error occurred in {Class}::{Caller}", 
                GetType().BaseType?.Name ?? "ElveriaAbstractBaseApiClient", caller);

            return ex;
        }

        /// <summary>
        /// Runs a request and turns every failure into a logged ElveriaApiException. Canceling the
        /// request therefore also surfaces as a ElveriaApiException, not an
        /// OperationCanceledException.
        /// </summary>
        protected async Task<T> ExecuteRequestAsync<T>(Func<CancellationToken, Task<T>> request, 
            CancellationToken cancellationToken = default)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context. The token is handed straight to the delegate, which
                // decides whether to observe it.
                return await request.Invoke(cancellationToken).ConfigureAwait(false);
            }
            catch (API.v7.ApiException e)
            {
                // The version-specific catches must come before the general one, because C#
                // rejects a specific catch placed after catch (Exception). Throwing the returned
                // exception starts a new stack trace here, with the original kept as
                // InnerException.
                throw ThrowAndLogElveriaApiException(e);
            }
            catch (API.v9.ApiException e)
            {
                // Errors from v9 are logged under the base class name; see the v9 helper.
                throw ThrowAndLogElveriaApiException(e);
            }
            catch (Exception e)
            {
                // Any other exception lands here and loses the HTTP details; see the general
                // helper.
                throw ThrowAndLogElveriaApiException(e);
            }
        }
        

        /// <summary>
        /// The defaults below do no I/O and never throw. Each returns an already completed task
        /// whose result is null, so a caller of an operation the derived client does not override
        /// receives null rather than an error. The defaults ignore their CancellationToken
        /// arguments.
        /// </summary>
        public virtual Task<AnsprechpartnerResponse>  AnsprechpartnerGet(string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<AnsprechpartnerResponse>(null); }

        /// <summary>
        /// The trailing ? marks the returned Task as nullable for the compiler, yet the default
        /// still returns a non-null task that holds a null AntwortResponse, so awaiting it gives
        /// null.
        /// </summary>
        public virtual Task<Torrador.CaldaVex.Elveria.Models.AntwortResponse>?  AntwortCreate(CreateAntwortRequest antwortCreateRequest, 
            CancellationToken cancellationToken = default) { return Task.FromResult<Torrador.CaldaVex.Elveria.Models.AntwortResponse>(null); } 

        public virtual Task<Torrador.CaldaVex.Elveria.Models.AntwortResponse>?  AntwortGet(string vorgangsId,  CancellationToken cancellationToken = default) 
        { return Task.FromResult<Torrador.CaldaVex.Elveria.Models.AntwortResponse>(null); } 

        public virtual Task<Torrador.CaldaVex.Elveria.Models.AntwortResponse>?  AntwortUpdate(AntwortUpdateRequest antwortUpdateRequest, 
            CancellationToken cancellationToken = default) { return Task.FromResult<Torrador.CaldaVex.Elveria.Models.AntwortResponse>(null); } 

        public virtual Task<BegehungResponse>?  BegehungGet(string vorgangsId, CancellationToken cancellationToken = default) 
        { return Task.FromResult<BegehungResponse>(null); } 

        public virtual Task<BegehungsfallResponse>?   BegehungsfallListUpdate(BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest, 
            CancellationToken cancellationToken = default) { return Task.FromResult<BegehungsfallResponse>(null); } 

        public virtual Task<BegehungsfallSearchResponse>?   BegehungsfallSearch(int limit, int offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<BegehungsfallSearchResponse>(null); } 

        public virtual Task<BegehungsfallDto>?   BegehungsfallUpdate(BegehungsfallUpdateRequest begehungsfallUpdateRequest, 
            CancellationToken cancellationToken = default) { return Task.FromResult<BegehungsfallDto>(null); }

        /// <summary>
        /// A bool result cannot be null, so the default for this operation reports false instead.
        /// </summary>
        public virtual Task<bool> CacheClear(string cacheName, string tenant, CancellationToken cancellationToken = default)
        { return Task.FromResult(false); }

        /// <summary>
        /// Yields a null collection rather than an empty one, so a caller iterating the result must
        /// check for null first.
        /// </summary>
        public virtual Task<System.Collections.Generic.ICollection<string>> GetCacheNames(string tenant, 
            CancellationToken cancellationToken = default) { return Task.FromResult<System.Collections.Generic.ICollection<string>>(null); }

        public virtual Task<ConfigContainer> ConfigGet(string mandant, string module, string paramName, string tenant, 
            CancellationToken cancellationToken = default) { return Task.FromResult<ConfigContainer>(null); } 
 
        public virtual Task<FileResponse> DocumentAcknowledge(string context, string docId, string referenceId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<FileResponse>(null); } 

        public virtual Task<FileResponse> DocumentDelete(string documentId, string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<FileResponse>(null); } 

        public virtual Task<FileResponse> DocumentDownload(string documentId, string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<FileResponse>(null); } 

        public virtual Task<DocumentRequestSearchResponse> DocumentRequestSearch(int limit, int offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<DocumentRequestSearchResponse>(null); } 

        /// <summary>
        /// Takes the file as a FileParameter together with its metadata fields. The default reads
        /// none of them, so nothing is uploaded unless a derived client overrides this method.
        /// </summary>
        public virtual Task<LeFileDto>  DocumentUpload(FileParameter uploadFile, string description, string documentTitle, 
            string documentType, string externeVorgangsNummer, string groupId, int? order, System.Collections.Generic.IEnumerable<string> referenceIds, 
            string vorgangsId, CancellationToken cancellationToken = default) { return Task.FromResult<LeFileDto>(null); } 

        public virtual Task<EventDataSearchResponse>  EventSearch(EventSearchRequest eventSearchRequest,
            CancellationToken cancellationToken = default) 
        { return Task.FromResult<EventDataSearchResponse>(null); } 

        public virtual Task<FragenSearchResponse>  FragenSearch(int limit, int offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<FragenSearchResponse>(null); } 

        public virtual Task<GutachterResponse> GutachterSearch(string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<GutachterResponse>(null); }

        /// <summary>
        /// Here limit and offset are int?, as in SearchOrganisation, while OpsSearch, FragenSearch
        /// and similar searches take plain ints, so only these calls let a caller leave paging
        /// unset.
        /// </summary>
        public virtual Task<IcdSearchResponse>  IcdSearch(int? limit, int? offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<IcdSearchResponse>(null); }

        public virtual Task<LicenseUploadResponseDto> LicenseUpload(string adminMailAddress, FileParameter fileParameter, 
            CancellationToken cancellationToken = default) { return Task.FromResult<LicenseUploadResponseDto>(null); } 

        public virtual Task<OpsSearchResponse>  OpsSearch(int limit, int offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<OpsSearchResponse>(null); } 

        public virtual Task<AnforderungProcessGetResponse>  ProcessAggregateAnforderungGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<AnforderungProcessGetResponse>(null); } 

        public virtual Task<EmitProcessGetResponse>  ProcessAggregateEmitGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<EmitProcessGetResponse>(null); } 

        public virtual Task<EpgProcessGetResponse>  ProcessAggregateEpgGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<EpgProcessGetResponse>(null); } 

        public virtual Task<InformationProcessGetResponse>  ProcessAggregateInformationGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<InformationProcessGetResponse>(null); } 

        public virtual Task<StrpruefungProcessGetResponse>  ProcessAggregateStrpruefungCreate(StrpruefungProcessCreateRequest req,
            CancellationToken cancellationToken = default) { return Task.FromResult<StrpruefungProcessGetResponse>(null); } 

        public virtual Task<StrpruefungProcessGetResponse>  ProcessAggregateStrpruefungGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<StrpruefungProcessGetResponse>(null); } 

        public virtual Task<StrpruefungProcessGetResponse>  ProcessAggregateStrpruefungUpdate(StrpruefungProcessUpdateRequest req, 
            CancellationToken cancellationToken = default) { return Task.FromResult<StrpruefungProcessGetResponse>(null); } 

        public virtual Task<UblProcessGetResponse>  ProcessAggregateUblGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<UblProcessGetResponse>(null); } 

        public virtual Task<VbtProcessGetResponse> ProcessAggregateVbtGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<VbtProcessGetResponse>(null); } 

        public virtual Task<VdpProcessGetResponse>  ProcessAggregateVdpGet(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<VdpProcessGetResponse>(null); } 

        public virtual Task<ProcessResponse> ProcessCheckIn(ProcessCheckInRequest processCheckInRequest, 
            CancellationToken cancellationToken = default) { return Task.FromResult<ProcessResponse>(null); } 

        public virtual Task<ProcessResponse> ProcessCheckOut(string externeVorgangsNummer, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<ProcessResponse>(null); } 

        public virtual Task<ProcessResponse> ProcessCreate(ProcessCreateRequest leistungserbringerProcessCreateRequest, 
            CancellationToken cancellationToken = default) { return Task.FromResult<ProcessResponse>(null); } 

        public virtual Task<EmitResponse> ProcessEmitGet(string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<EmitResponse>(null); } 

        public virtual Task<ProcessResponse>?  ProcessGet(string externeVorgangsNummer, string vorgangsId,
            CancellationToken cancellationToken = default) { return Task.FromResult<ProcessResponse>(null); }

        /// <summary>
        /// limit and offset sit among the filters rather than at the end, so positional calls must
        /// follow this exact order. The default ignores all the filters and returns null.
        /// </summary>
        public virtual Task<ProcessSearchResponse>? ProcessSearch(string auftragsnummer, string bearbeiterBenutzerName, DateTimeOffset? erstelltAmBis, 
            DateTimeOffset? erstelltAmVon, string fallNr, DateTimeOffset? fristBis, DateTimeOffset? fristVon, DateTimeOffset? gesperrtAm, 
            string herkunft, string id, string ikNummer, int limit, string name, int offset, DateTimeOffset? updateDatBis, DateTimeOffset? updateDatVon, 
            string status, string vorgangsStatus, string vorgangsTyp, CancellationToken cancellationToken = default)
        { return Task.FromResult<ProcessSearchResponse>(null); }
        
        public virtual Task<VdpResponse> ProcessVdpGet(string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<VdpResponse>(null); } 

        public virtual Task<OrganisationSearchResponse> SearchOrganisation(string hauptIkNummer, string ikNummer, string kuerzel, 
            int? limit, string name, int? offset, string status, CancellationToken cancellationToken = default)
        { return Task.FromResult<OrganisationSearchResponse>(null); }

        /// <summary>
        /// SystemCheckHealth and SystemPing take their token without a default value, so every
        /// caller must pass one, for example CancellationToken.None.
        /// </summary>
        public virtual Task<SystemHealthResponse>? SystemCheckHealth(CancellationToken ct)
        { return Task.FromResult<SystemHealthResponse>(null); }
        
        public virtual Task<string> SystemPing(CancellationToken ct)
        { return Task.FromResult<string>(null); }

        /// <summary>
        /// Like SystemPing, SystemVersion yields a null string by default.
        /// </summary>
        public virtual Task<string>? SystemVersion(CancellationToken cancellationToken = default) { return Task.FromResult<string>(null); } 
        public virtual Task<VdpSearchResponse> VdpSearch(int limit, int offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<VdpSearchResponse>(null); } 

        public virtual Task<ZeSearchResponse> ZeSearch(int? limit, int? offset, string vorgangsId, 
            CancellationToken cancellationToken = default) { return Task.FromResult<ZeSearchResponse>(null); }
    }
}
