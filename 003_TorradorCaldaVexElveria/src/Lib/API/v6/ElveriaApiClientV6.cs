using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

#pragma warning disable 534

namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    public partial class ElveriaApiClientV6 : Interfaces.IElveriaApiClient
    {

        public async Task<Models.BegehungsfallDto> BegehungsfallUpdate(Models.BegehungsfallUpdateRequest begehungsfallUpdateRequest, System.Threading.CancellationToken ct) {
            try 
            {
                var req = Mapper.ElveriaApiMapper.Map(begehungsfallUpdateRequest);
                var v6Resp = await BegehungsfallUpdateV6Async(req, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            } catch (ApiException e) 
            {
                throw ThrowAndLogElveriaApiException(e, "BegehungsfallUpdate");
            }
        }

        public async Task<Models.AntwortResponse> AntwortCreate(Models.CreateAntwortRequest antwortCreateRequest, System.Threading.CancellationToken ct)
        {
            try 
            {
                var req = Mapper.ElveriaApiMapper.Map(antwortCreateRequest);
                var v6Resp = await AntwortCreateV6Async(req, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            } catch (ApiException e) 
            {
                throw ThrowAndLogElveriaApiException(e, "AntwortCreate");
            }
        }

        public async Task<Models.AntwortResponse> AntwortGet(string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await AntwortGetV6Async(vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "AntwortGet");
            }
        }

        public async Task<Models.ProcessResponse> ProcessGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await ProcessGetV6Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessGet");
            }
        }

        public async Task<Models.ProcessResponse> ProcessCreate(Models.ProcessCreateRequest leistungserbringerProcessCreateRequest, System.Threading.CancellationToken ct)
        {
            try
            {
                var req = Mapper.ElveriaApiMapper.Map(leistungserbringerProcessCreateRequest);
                var v6Resp = await ProcessCreateV6Async(req, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessCreate");
            }
        }

        public async Task<Models.ProcessSearchResponse> ProcessSearch(string? auftragsnummer, string? bearbeiterBenutzerName, DateTimeOffset? erstelltAmBis, DateTimeOffset? erstelltAmVon, string? fallNr, DateTimeOffset? fristBis, DateTimeOffset? fristVon, DateTimeOffset? gesperrtAm, string? herkunft, string? id, string? ikNummer, int limit, string? name, int offset, DateTimeOffset? updateDatBis, DateTimeOffset? updateDatVon, string? status, string? vorgangsStatus, string? vorgangsTyp, System.Threading.CancellationToken ct)
        {
            try
            {
                var v6Resp = await ProcessSearchV6Async(auftragsnummer, bearbeiterBenutzerName, erstelltAmBis, erstelltAmVon, fallNr, fristBis, fristVon, gesperrtAm, herkunft, id, ikNummer, limit, name, offset, updateDatBis, updateDatVon, status, vorgangsStatus, vorgangsTyp, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessSearch");
            }
        }

        // ===============================
        // Not supported



        public Task<Models.EventDataSearchResponse> EventSearch(Models.EventSearchRequest eventSearchRequest, CancellationToken ct)
        {
            try
            {
                throw new NotSupportedException("ElveriaAPIClientV6.EventSearch is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "EventSearch");
            }
        }

        public Task<Models.InformationProcessGetResponse> ProcessAggregateInformationGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {   
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateInformationGet is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateInformationGet");
            }
        }

        public Task<Models.UblProcessGetResponse> ProcessAggregateUblGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateUblGet is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateUblGet");
            }
        }

        public Task<Models.VdpProcessGetResponse> ProcessAggregateVdpGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateVdpGet is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateVdpGet");
            }
        }

        

        public Task<Models.StrpruefungProcessGetResponse> ProcessAggregateStrpruefungGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {   
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateStrpruefungGet is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateStrpruefungGet");
            }
        }

        public Task<Models.VbtProcessGetResponse> ProcessAggregateVbtGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateVbtGet is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateVbtGet");
            }
        }


        public Task<Models.StrpruefungProcessGetResponse> ProcessAggregateStrpruefungUpdate(Models.StrpruefungProcessUpdateRequest req, CancellationToken ct)
        {
            try
            {   
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateStrpruefungUpdate is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateStrpruefungUpdate");
            }
        }



        public Task<Models.StrpruefungProcessGetResponse> ProcessAggregateStrpruefungCreate(Models.StrpruefungProcessCreateRequest req, CancellationToken ct)
        {
            try
            {
                throw new NotSupportedException("ElveriaAPIClientV6.ProcessAggregateStrpruefungCreate is not supported.");
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateStrpruefungCreate");
            }
        }

        public async Task<Models.IcdSearchResponse> IcdSearch(int? limit, int? offset, string? vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await IcdSearchV6Async(limit, offset, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "IcdSearch");
            }
        }

        public async Task<Models.BegehungResponse> BegehungGet(string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await BegehungGetV6Async(vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "BegehungGet");
            }
        }

        public async Task<Models.FragenSearchResponse> FragenSearch(int limit, int offset, string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await FragenSearchV6Async(limit, offset, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "FragenSearch");
            }
        }

        public async Task<Models.ZeSearchResponse> ZeSearch(int? limit, int? offset, string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await ZeSearchV6Async(limit, offset, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ZeSearch");
            }
        }

        public async Task<Models.GutachterResponse> GutachterSearch(string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await GutachterSearchV6Async(vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "GutachterSearch");
            }
        }

        public async Task<Models.AnsprechpartnerResponse> AnsprechpartnerGet(string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await AnsprechpartnerGetV6Async(vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "AnsprechpartnerGet");
            }
        }

        public async Task<Models.VdpResponse> ProcessVdpGet(string vorgangsId, System.Threading.CancellationToken ct)
        {
            try
            {
                var v6Resp = await ProcessVdpGetV6Async(vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessVdpGet");
            }
        }
        public async Task<Models.EmitResponse> ProcessEmitGet(string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await ProcessEmitGetV6Async(vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessEmitGet");
            }
        }

        public async Task<Models.EmitProcessGetResponse> ProcessAggregateEmitGet(string? externeVorgangsNummer, string? vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await ProcessAggregateEmitGetV6Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "ProcessAggregateEmitGet");
            }
        }

        public async Task<Models.FileResponse> DocumentAcknowledge(string context, string docId, string referenceId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await DocumentAcknowledgeV6Async(context, docId, referenceId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "DocumentAcknowledge");
            }
        }

        public async Task<Models.DocumentRequestSearchResponse> DocumentRequestSearch(int limit, int offset, string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await DocumentRequestSearchV6Async(limit, offset, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "DocumentRequestSearch");
            }
        }

        
        public async Task<Models.OpsSearchResponse> OpsSearch(int limit, int offset, string vorgangsId, CancellationToken ct)
        {
            try
            {
                var v6Resp = await OpsSearchV6Async(limit, offset, vorgangsId, ct).ConfigureAwait(false);
                var resp = Mapper.ElveriaApiMapper.Map(v6Resp);
                return resp;
            }
            catch (ApiException e)
            {
                throw ThrowAndLogElveriaApiException(e, "OpsSearch");
            }
        }
        public static string Version = "v6";
        public Task<Models.VdpSearchResponse> VdpSearch(int limit, int offset, string vorgangsId, CancellationToken ct)
        {
            throw new NotImplementedException("VdpSearch not supported in V6");
        }

        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.5.0 (NJsonSchema v10.6.6.0 (Newtonsoft.Json v12.0.0.0))")]
        public class DocumentRequestSearchResponse
        {
            [Newtonsoft.Json.JsonProperty("documentRequestListe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.ICollection<DocumentRequestDTO?>? DocumentRequestListe { get; set; }

            [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string? Id { get; set; }

            [Newtonsoft.Json.JsonProperty("pageInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public PagingDTO? PageInformation { get; set; }

        }

        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.15.5.0 (NJsonSchema v10.6.6.0 (Newtonsoft.Json v12.0.0.0))")]
        public class DocumentRequestDTO
        {
            [Newtonsoft.Json.JsonProperty("documentArt", Required = Newtonsoft.Json.Required.Default)]
            public string? DocumentArt { get; set; }

            [Newtonsoft.Json.JsonProperty("documentType", Required = Newtonsoft.Json.Required.Always)]
            [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
            public string? DocumentType { get; set; }

            [Newtonsoft.Json.JsonProperty("erlaeuterung", Required = Newtonsoft.Json.Required.Default)]
            [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
            public string? Erlaeuterung { get; set; }

            [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string? Id { get; set; }

            [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string? MandantOrganisationId { get; set; }

            [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string? TeilnehmerOrganisationId { get; set; }

            [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
            [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
            public string? VorgangsId { get; set; }

        }


        protected struct ObjectResponseResult<T>
        {
            public ObjectResponseResult(T responseObject, string? responseText)
            {
                this.Object = responseObject;
                this.Text = responseText;
            }

            public T Object { get; }

            public string? Text { get; }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore  108
#pragma warning restore 114
#pragma warning restore 472
#pragma warning restore 612
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 8073
#pragma warning restore 3016
#pragma warning restore 8603
