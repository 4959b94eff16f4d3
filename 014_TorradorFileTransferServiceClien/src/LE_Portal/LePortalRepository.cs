using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Licensing;
using Torrador.IXROVO.Common.Stream;
using Torrador.IXROVO.Common.Utils;
using Stream = System.IO.Stream;

namespace Torrador.FileTransfer.Service.Client.LE_Portal;

public partial class LePortalRepository : BaseRepository<LePortalClientManager, LePortalClient>
{
    /// <summary>
    /// Per instance and not per case: after the first stored value, every caseIdHospital gets the
    /// same size.
    /// </summary>
    private long? _maxUploadSize;

#if LE_PORTAL_REPEAT // left out: LePortalRepository.StagedDocuments.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Static, so shared by all repository instances: hospital case id -&gt; (document id -&gt;
    /// document).
    /// </summary>
    private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, LeDocument>> Documents = new();
    /// <summary>
    /// Documents removed locally whose portal delete has not yet succeeded, keyed by hospital case
    /// id. An entry leaves only after a successful delete call.
    /// </summary>
    private static readonly
        ConcurrentDictionary<string, ConcurrentDictionary<string, LeDocument>> DocumentsToDelete = new();

    /// <summary>
    /// Downloaded document contents keyed by the string built in GetFileContent. The streams are
    /// owned here and disposed only by a refresh in GetFileContent or by CleanMemory.
    /// </summary>
    private static readonly ConcurrentDictionary<string, Stream> Mmfiles = new();

    /// <summary>
    /// The first non-null response per case is kept and never refreshed.
    /// </summary>
    private static readonly ConcurrentDictionary<string, LeRequirementProcessIdResponse> RequirementProcessIds = new();  // caseIdsHospital -> ProcessId
#endif

    public LePortalRepository(ConfigManager configManager) : base(configManager)
    {
        // Read once at construction; the setter allows later changes.
        IsLicensed = LicenseManager.Instance.LEPortalLicensed;
    }

    public bool IsLicensed { get; set; }

    /// <summary>
    /// License plus connection. The document, delete and polling members check only IsConnected.
    /// </summary>
    public bool IsLePortalAvailable => IsLicensed && IsConnected;

    /// <summary>
    /// The passed document is mutated with server values and cached. A successful upload whose
    /// response lacks this DocumentId still returns (false, "").
    /// </summary>
    public async Task<(bool added, string attachmentId)> AddDocument(LeDocument document, int complaintId,
        string caseIdHospital)
    {
        // Only connectivity is required here, not the license.
        if (!IsConnected) return (false, string.Empty);

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return (false, string.Empty);

        var uploadResponse = await UploadDocument(document, complaintId, true).ConfigureAwait(false);
        if (!(uploadResponse?.Success ?? false)) return (false, string.Empty);

        var uploadedFile =
            uploadResponse.UpdatedFiles.FirstOrDefault(f =>
                f.DocumentId.Equals(document.DocumentId, StringComparison.OrdinalIgnoreCase));

        if (uploadedFile == null) return (false, string.Empty);

        document.FilePath = uploadedFile.FileLocation;
        document.Description = uploadedFile.DocumentDescription;
        document.Id = uploadedFile.DatabaseId;
        document.UploadState = uploadedFile.LePortalStatus;
        // Taken from the server, so its casing may differ from the id sent; the cache key uses
        // this value.
        document.DocumentId = uploadedFile.DocumentId;
        document.VorgangsTyp = uploadedFile.VorgangsTyp;
        document.AttachedByUserName = uploadedFile.AttachedByUserName;
        document.DataSizeKb = uploadedFile.DataSizeKb;
        AddToCache(caseIdHospital, document);
        return (true, uploadedFile.DocumentId);
    }

    public async Task<LeCheckInResponse> CheckInProcess(string processId, bool requestAcknowledgeAfterUpload,
        int checkedInByUserId)
    {
        if (!IsLePortalAvailable) return new LeCheckInResponse { Success = false };

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return new LeCheckInResponse { Success = false };

        return await ClientManager.CheckIn(processId, requestAcknowledgeAfterUpload, checkedInByUserId)
            .ConfigureAwait(false);
    }

    public async Task<LeCheckOutResponse> CheckOutProcess(string processId, int checkOutByUserId)
    {
        if (!IsLePortalAvailable) return new LeCheckOutResponse { Success = false };

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return new LeCheckOutResponse { Success = false };

        return await ClientManager.CheckOut(processId, checkOutByUserId).ConfigureAwait(false);
    }

#if LE_PORTAL_REPEAT // left out: LePortalRepository.StagedDocuments.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Yields at most one state.
    /// </summary>
    public async IAsyncEnumerable<LeProcessState> CheckProcessState(CheckProcessStateRequest request,
        bool forceRefresh = false)
    {
        if (!IsLePortalAvailable) yield break;

        LeCaseState caseState;
        LeProcessState req;
        LeProcessDetailsResponse details;
        LeKapazitaetsstelleDataRequest kapaRequest;
        LeKapazitaetsstelleDataResponse kapaRs;

        if (!await WaitForInitializeTask().ConfigureAwait(false))
        {
            yield return new LeProcessState
            {
                State = LeProcessStateCodeMapper.UndefinedUnavailableCode
            };
            yield break;
        }

        if (forceRefresh) await ClientManager.UpdateCache(request.CaseIdHospital).ConfigureAwait(false);

        caseState = await ClientManager.GetCaseState(request.CaseIdHospital).ConfigureAwait(false);

        if (caseState == null)
        {
            yield return new LeProcessState
            {
                State = LeProcessStateCodeMapper.UndefinedUnavailableCode
            };
            yield break;
        }

        // Lock rules: a lock held by another process type is always Locked. For the same type, a
        // non-blank ProcessId must match the lock; a blank one matches any lock. An F2 case locked
        // by F2 is reported as transferred without fetching details. Unlocked cases fall through.
        switch (caseState.IsLocked)
        {
            case true when caseState.LockProcessType != request.ProcessType:
                yield return new LeProcessState { State = LeProcessStateCodeMapper.LockedCode };
                yield break;
            case true when
                !string.IsNullOrWhiteSpace(request.ProcessId) &&
                caseState.LockProcessId != request.ProcessId:
                yield return new LeProcessState { State = LeProcessStateCodeMapper.LockedCode };
                yield break;
            case true when request.ProcessType == VorgangsTyp.F2:
                yield return new LeProcessState { State = LeProcessStateCodeMapper.DataTransferredCode };
                yield break;
        }

        // F1 and F3 states are fixed and need no detail lookup.
        switch (request.ProcessType)
        {
            case VorgangsTyp.F1:
                yield return new LeProcessState { State = LeProcessStateCodeMapper.CreatedCode };
                yield break;
            case VorgangsTyp.F3:
                yield return new LeProcessState { State = LeProcessStateCodeMapper.SeInspectionCode };
                yield break;
        }

        req = new LeProcessState();
        details = await GetProcessDetails(request.ComplaintId, request.CaseIdHospital, request.ProcessType)
            .ConfigureAwait(false);
        switch (request.ProcessType)
        {
            // Recommendation needs all three: a capacity-office process id, a recommendation, and
            // either an examination date or a receipt date for the request document. Anything
            // short of that stays DataTransferred.
            case VorgangsTyp.F2:
                if (!(details.Success && details.Data != null))
                    req.State = LeProcessStateCodeMapper.UndefinedUnavailableCode;

                else if (!details.Data.SerReceiptConfirmed)
                    req.State = LeProcessStateCodeMapper.DataTransferredCode;

                else
                {
                    kapaRequest = new LeKapazitaetsstelleDataRequest
                    {
                        PublicAuthorityProcessId = details.Data.BehoerdeProcessId
                    };
                    kapaRs = await ClientManager.GetKapazitaetstelleDataByBehoerdeProcessId(kapaRequest)
                        .ConfigureAwait(false);

                    var hasKapazitaetsstelleProcessId = kapaRs is { Success: true } &&
                            !string.IsNullOrWhiteSpace(kapaRs.Data?.KapazitaetsstelleBenutzerProcessId);
                    var hasRecommendation = details.Data.SERRecommendation != null;
                    var examinationDateMissing = string.IsNullOrWhiteSpace(details.Data?.ExaminationDate);
                    // Field is required for F2 (with examination done)

                    if (hasKapazitaetsstelleProcessId && hasRecommendation &&
                        (!examinationDateMissing || details.Data.SerReceiptOfRequestDocument.HasValue))
                        req.State = LeProcessStateCodeMapper.RecommendationCode;
                    else
                        req.State = LeProcessStateCodeMapper.DataTransferredCode;
                }


                break;
            // Precedence: confirmed receipt, then received date, then created.
            case VorgangsTyp.F4:
                if (!(details.Success && details.Data != null))
                    req.State = LeProcessStateCodeMapper.UndefinedUnavailableCode;
                else if (details.Data.SerReceiptConfirmed)
                    req.State = LeProcessStateCodeMapper.SeInspectionCode;
                else if (details.Data.SERReceived.HasValue)
                    req.State = LeProcessStateCodeMapper.DataTransferredCode;
                else
                    req.State = LeProcessStateCodeMapper.CreatedCode;
                break;
            // An assessment state wins over the receipt flags.
            case VorgangsTyp.F5:
                if (!(details.Success && details.Data != null))
                    req.State = LeProcessStateCodeMapper.UndefinedUnavailableCode;
                else if (details.Data.SerStateAssessment != null)
                    req.State = LeProcessStateCodeMapper.SeCasesInProcessAssesment;
                else if (!details.Data.SerReceiptConfirmed)
                    req.State = LeProcessStateCodeMapper.DataTransferredCode;
                else
                    req.State = LeProcessStateCodeMapper.AfterCheckInCode;
                break;
            default:
                // Thrown during enumeration, not when the method is called.
                throw new ArgumentOutOfRangeException(nameof(request.ProcessType), request.ProcessType, null);
        }

        // "-" whenever details carry no data, including failed lookups.
        req.LastUpdateByFullName = details.Data?.UpdaterFullName ?? "-";

        yield return req;
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.StagedDocuments.cs (TryDeleteStagedDocumentsAsync) holds the copy that fits LePortalClientManager
    /// <summary>
    /// Retries queued deletes for one case, one portal call per document. Failed ones stay queued
    /// for the next call. Iterates a copy of the keys because entries are removed inside the loop.
    /// </summary>
    public async IAsyncEnumerable<string> DeletePendingDocuments(string caseIdHospital, int currentUserId)
    {
        if (!IsConnected) yield break;

        ConcurrentDictionary<string, LeDocument> tobeRemoveDocs;

        if (!DocumentsToDelete.TryGetValue(caseIdHospital, out tobeRemoveDocs) || tobeRemoveDocs == null) yield break;

        foreach (var docId in new List<string>(tobeRemoveDocs.Keys))
        {
            if (docId == null) continue;

            var deleterResult = await ClientManager
                .DeleteUploadedDocument(caseIdHospital, new[] { (docId, string.Empty) }.ToList(), currentUserId)
                .ConfigureAwait(false);
            if (deleterResult is not { Success: true }) continue;

            tobeRemoveDocs.TryRemove(docId, out _);
            yield return docId;
        }
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.LeDocument.cs (DeleteUploadedDocuments) holds the copy that fits LePortalClientManager
    /// <summary>
    /// NameSpace is used as the hospital case id, both as the cache key and in the portal call.
    /// Each document is removed locally and queued before the portal call. If the call fails or
    /// throws it stays queued for DeletePendingDocuments; only confirmed ids are yielded.
    /// </summary>
    public async IAsyncEnumerable<string> DeleteUploadedDocument(IList<(string DocumentId, string NameSpace)> docIds,
        int executedByUserId)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        foreach (var id in new List<(string DocumentId, string NameSpace)>(docIds))
        {
            // RemoveDocument returns false only when disconnected; a document missing from the
            // cache still goes to the portal.
            if (!RemoveDocument(id.DocumentId, id.NameSpace)) continue;

            LeDocumentResponse deleterResult = null;

            try
            {
                deleterResult = await ClientManager
                    .DeleteUploadedDocument(id.NameSpace, new[] { (id.DocumentId, string.Empty) }.ToList(),
                        executedByUserId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // ignore
            }

            if (deleterResult is not { Success: true }) continue;

            ConcurrentDictionary<string, LeDocument> tobeRemoveDocs = null;
            DocumentsToDelete.TryGetValue(id.NameSpace, out tobeRemoveDocs);
            if (tobeRemoveDocs != null) tobeRemoveDocs.TryRemove(id.DocumentId, out _);

            yield return id.DocumentId;
        }
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.LeIndicator.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Endless poll: one request every 10 seconds until the token is cancelled. The current value
    /// is yielded on every round where data exists, so the same date repeats. Request errors count
    /// as no data. Cancelling during the delay surfaces as an OperationCanceledException from the
    /// enumeration.
    /// </summary>
    public async IAsyncEnumerable<(DateTime? date, string author, string attachedDocumentDescription)>
        GetCheckIndicatorDate(string caseIdHospital,
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        while (cancellationToken.IsCancellationRequested == false)
        {
            LeAdditionalCheckResponse rs;
            try
            {
                using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                rs = await ClientManager.GetCheckIndicatorDate(caseIdHospital).ConfigureAwait(false);
            }
            catch (Exception)
            {
                rs = null;
            }

            // Only the first entry of Data is reported.
            if (rs is { Success: true } &&
                rs.Data?.Any() == true)
                yield return (rs.Data[0].RequestedOn, rs.Data[0].RequestedBy, rs.Data[0].AttachedDocumentDescription);

            await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);
        }
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.ReceiptDates.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Same polling contract as GetCheckIndicatorDate; yields only while Confirm is true.
    /// </summary>
    public async IAsyncEnumerable<(DateTime? date, string author)> GetReceiptOfRequestDocumentDate(
        string caseIdHospital,
        [EnumeratorCancellationAttribute] CancellationToken cancellationToken = default)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        while (cancellationToken.IsCancellationRequested == false)
        {
            LeDocumentConfirmationResponse rs;
            try
            {
                using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                rs = await ClientManager.GetReceiptOfRequestDocumentDate(caseIdHospital).ConfigureAwait(false);
            }
            catch (Exception)
            {
                rs = null;
            }

            if (rs is { Success: true } &&
                rs.Data?.Confirm == true)
                yield return (rs.Data.ConfirmedOn, rs.Data.ConfirmedByUserName);

            await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);
        }
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.Documents.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Same polling contract as GetCheckIndicatorDate; yields only while Confirm is true.
    /// </summary>
    public async IAsyncEnumerable<(DateTime? date, string author)> GetExaminationDate(string caseIdHospital,
        [EnumeratorCancellationAttribute] CancellationToken cancellationToken = default)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        while (cancellationToken.IsCancellationRequested == false)
        {
            LeDocumentConfirmationResponse rs;
            try
            {
                using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                rs = await ClientManager.GetExaminationDate(caseIdHospital).ConfigureAwait(false);
            }
            catch (Exception)
            {
                rs = null;
            }

            if (rs is { Success: true } &&
                rs.Data?.Confirm == true)
                yield return (rs.Data.ConfirmedOn, rs.Data.ConfirmedByUserName);

            await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);
        }
    }
#endif

    /// <summary>
    /// Same polling contract as GetCheckIndicatorDate; yields only while Confirm is true.
    /// </summary>
    public async IAsyncEnumerable<(DateTime? date, string author)> GetShippingScheduledByDate(
        string caseIdHospital,
        [EnumeratorCancellationAttribute] CancellationToken cancellationToken = default)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        while (cancellationToken.IsCancellationRequested == false)
        {
            LeDocumentConfirmationResponse rs;
            try
            {
                using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                rs = await ClientManager.GetShippingScheduledByDate(caseIdHospital).ConfigureAwait(false);
            }
            catch (Exception)
            {
                rs = null;
            }

            if (rs is { Success: true } &&
                rs.Data?.Confirm == true)
                yield return (rs.Data.ConfirmedOn, rs.Data.ConfirmedByUserName);

            await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);
        }
    }

#if LE_PORTAL_REPEAT // left out: LePortalRepository.CommissioningDates.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Same polling contract as GetCheckIndicatorDate; only the first entry is reported.
    /// </summary>
    public async IAsyncEnumerable<(DateTime? date, string author, string attachedDocumentDescription)>
        GetConfirmationOfMdDocumentsReceivedOnDate(string caseIdHospital,
            [EnumeratorCancellationAttribute] CancellationToken cancellationToken = default)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        while (cancellationToken.IsCancellationRequested == false)
        {
            LeAdditionalCheckResponse rs;
            try
            {
                using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                rs = await ClientManager.GetConfirmationOfMdDocumentsReceivedOnDate(caseIdHospital)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                rs = null;
            }

            if (rs is { Success: true } &&
                rs.Data?.Any() == true)
                yield return (rs.Data[0].RequestedOn, rs.Data[0].RequestedBy, rs.Data[0].AttachedDocumentDescription);

            await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);
        }
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.ReceiptDates.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Same polling contract as GetCheckIndicatorDate; yields only while Confirm is true.
    /// </summary>
    public async IAsyncEnumerable<(DateTime? date, string author)> GetMdReportReceivedOnDate(string caseIdHospital,
        [EnumeratorCancellationAttribute] CancellationToken cancellationToken = default)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        while (cancellationToken.IsCancellationRequested == false)
        {
            LeDocumentConfirmationResponse rs;
            try
            {
                using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                rs = await ClientManager.GetMdReportReceivedOnDate(caseIdHospital).ConfigureAwait(false);
            }
            catch (Exception)
            {
                rs = null;
            }

            if (rs is { Success: true } &&
                rs.Data?.Confirm == true)
                yield return (rs.Data.ConfirmedOn, rs.Data.ConfirmedByUserName);

            await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);
        }
    }
#endif

#if LE_PORTAL_REPEAT // left out: LePortalRepository.CommissioningDates.cs (GetLeDateOfCommissioning) holds the copy that fits LePortalClientManager
    /// <summary>
    /// Single request; yields nothing on failure or exception.
    /// </summary>
    public async IAsyncEnumerable<LeDateOfCommissioningResponse> GetDateOfCommissioning(string caseIdHospital)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        LeDateOfCommissioningResponse rs;
        try
        {
            using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            rs = await ClientManager.GetDateOfCommissioning(caseIdHospital).ConfigureAwait(false);
        }
        catch (Exception)
        {
            rs = null;
        }

        if (rs is { Success: true })
            yield return rs;
    }
#endif

    /// <summary>
    /// Default 100 * 1024 * 1024 = 104,857,600 bytes. It is not cached when the portal is
    /// unavailable or returns null. A null MaxUploadSize caches the default.
    /// </summary>
    public async Task<long> GetMaxUploadSize(string caseIdHospital)
    {
        var defaultSize = 100L * 1024 * 1024; // 100 MB

        if (!IsLePortalAvailable) return defaultSize;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return defaultSize;

        if (_maxUploadSize.HasValue)
            return _maxUploadSize.Value;

        var uploadSizeResponse = await ClientManager.GetMaxUploadSize(caseIdHospital).ConfigureAwait(false);

        if (uploadSizeResponse is null) return defaultSize;

        _maxUploadSize = uploadSizeResponse.MaxUploadSize ?? defaultSize;
        return _maxUploadSize.Value;
    }

#if LE_PORTAL_REPEAT // left out: LePortalRepository.Documents.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// Served from the static cache only when it holds at least one entry and refresh is false. An
    /// empty entry counts as a miss, so a case with no documents queries the portal on every call.
    /// The cache is replaced only at the end, after the consumer has enumerated everything; a
    /// consumer that stops early leaves the previous cache contents in place.
    /// </summary>
    public async IAsyncEnumerable<LeDocument> GetDocuments(string caseIdHospital, bool refresh = false)
    {
        if (!IsConnected) yield break;

        ConcurrentDictionary<string, LeDocument> docs;

        if (Documents.TryGetValue(caseIdHospital, out docs) && docs is { IsEmpty: false } && !refresh)
        {
            foreach (var doc in new List<LeDocument>(docs.Values)) yield return doc;

            yield break;
        }

        IEnumerable<LeRequirement> rs;

        using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        try
        {
            rs = await ClientManager.GetRequirements(caseIdHospital, refresh).ConfigureAwait(false);
        }
        catch (Exception)
        {
            yield break;
        }

        if (rs == null) yield break;

        var docsQue = new List<LeDocument>();

        foreach (var requirement in rs)
        {
            if (requirement.Documents is not { Count: > 0 }) continue;

            foreach (var itemDocument in requirement.Documents)
            {
                // Normalised on the source so the cached document never carries a null comment.
                itemDocument.AdminComment ??= string.Empty;
                docsQue.Add(itemDocument);
            }
        }

        if (docsQue.Count == 0)
        {
            // Stored empty, yet the next call still refetches and HasDocuments reports false.
            Documents[caseIdHospital] = new ConcurrentDictionary<string, LeDocument>();
            yield break;
        }

        var subDocList = new ConcurrentDictionary<string, LeDocument>();

        foreach (var file in new List<LeDocument>(docsQue))
        {
            var documentDetailResponse = await ClientManager.GetDocumentDetail(caseIdHospital, file.DocumentId)
                .ConfigureAwait(false);

            // Documents whose detail lookup fails are neither yielded nor cached.
            if (documentDetailResponse is not { Success: true })
                continue;

            var doc = new LeDocument
            {
                DocumentId = file.DocumentId,
                DocNameLePortal = file.DocumentName,
                DocumentType = file.DocumentType,
                DocumentName = Path.GetFileNameWithoutExtension(documentDetailResponse.Data.FileName ?? string.Empty),
                UploadedOn = documentDetailResponse.Data.UploadDate,
                FovCaseId = file.FovCaseId,
                CaseIdHospital = caseIdHospital,
                Description = file.AdditionalDescription,
                Id = file.DbDocId,
                UploadState = file.DocumentStatus,
                VorgangsTyp = file.ProcessType,
                AttachedByUserName = file.AttachedByUserFullName,
                UploadedByUserName = file.UploadedByUserFullName,
                DocumentTypeKdl = file.DocumentTypeKdl,
                DataSizeKb = file.DataSizeKb,
                AdminComment = file.AdminComment
            };

            // With duplicate ids the first is cached, but every copy is yielded.
            subDocList.TryAdd(doc.DocumentId, doc);
            yield return doc;
        }

        Documents[caseIdHospital] = subDocList;
    }
#endif

    public async Task<LeDocumentTypesResponse> GetDocumentTypes()
    {
        if (!IsLePortalAvailable) return new LeDocumentTypesResponse { Success = false };

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return new LeDocumentTypesResponse { Success = false };

        return await ClientManager.GetDocumentTypes().ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the cached stream instance itself, shared by every caller for the same document, so
    /// its position and lifetime are shared too. Disposing it leaves a disposed entry in the cache
    /// that later non-refresh calls cannot read, so they return null until a refresh replaces it.
    /// </summary>
    public async Task<Stream> GetFileContent(string documentId, bool refresh = false)
    {
        if (!IsConnected) return null;

        if (refresh == false)
        {
            try
            {
                if (Mmfiles.TryGetValue($"Torrador.{nameof(LePortalRepository)}.Content_{documentId}", out var fileStream))
                {
                    // Rewound because an earlier caller may have read to the end.
                    fileStream.Seek(0, SeekOrigin.Begin);
                    return fileStream;
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }
        else
        {
            if (Mmfiles.TryGetValue($"Torrador.{nameof(LePortalRepository)}.Content_{documentId}", out var fileStream))
            {
                // Disposed before removal, so callers still holding the old stream can no longer
                // read it.
                fileStream.Dispose();
                Mmfiles.TryRemove($"Torrador.{nameof(LePortalRepository)}.Content_{documentId}", out _);
            }
        }

        if (await WaitForInitializeTask().ConfigureAwait(false))
        {
            // The response is disposed after the copy; only the in-memory copy is kept.
            using var response = await ClientManager.FileContent(documentId).ConfigureAwait(false);

            if (response == null) return null;

            var memoryStream = new MemoryTributary();
            await response.Stream.CopyToAsync(memoryStream).ConfigureAwait(false);
            var key = $"Torrador.{nameof(LePortalRepository)}.Content_{documentId}";
            // If an entry already exists, that entry is the one returned below.
            Mmfiles.TryAdd(key, memoryStream);
        }

        try
        {
            if (Mmfiles.TryGetValue($"Torrador.{nameof(LePortalRepository)}.Content_{documentId}", out var fileStreamResult))
            {
                fileStreamResult.Seek(0, SeekOrigin.Begin);
                return fileStreamResult;
            }
        }
        catch (Exception)
        {
            // ignore
        }

        return null;
    }

    public async Task<LeKdlTypesResponse> GetKdlTypes()
    {
        if (!IsLePortalAvailable) return new LeKdlTypesResponse { Success = false };

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return new LeKdlTypesResponse { Success = false };

        return await ClientManager.GetKdlTypes().ConfigureAwait(false);
    }

    public async Task<LeProcessDetailsResponse> GetProcessDetails(int complaintId, string caseIdHospital,
        VorgangsTyp leProcessType)
    {
        if (!IsLePortalAvailable) return new LeProcessDetailsResponse { Success = false };

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return new LeProcessDetailsResponse { Success = false };

        return await ClientManager.GetProcessDetails(new LeProcessDetailsRequest
        {
            ComplaintId = complaintId,
            CaseIdHospital = caseIdHospital,
            ProcessType = leProcessType
        }).ConfigureAwait(false);
    }

    public async Task<string> GetRequirementProcessId(string caseIdsHospital)
    {
        if (!IsLePortalAvailable)
            return string.Empty;

        // Checked before the initialization wait; a null response is not cached, so it is retried
        // next call.
        if (RequirementProcessIds.TryGetValue(caseIdsHospital, out var r))
            return r.ProcessId;

        if (!await WaitForInitializeTask().ConfigureAwait(false))
            return string.Empty;

        var response = await ClientManager.GetRequirementProcessId(caseIdsHospital).ConfigureAwait(false);
        if (response == null)
            return string.Empty;

        RequirementProcessIds.TryAdd(caseIdsHospital, response);
        return response.ProcessId;
    }

#if LE_PORTAL_REPEAT // left out: LePortalRepository.ReceiptDates.cs holds the copy that fits LePortalClientManager
    /// <summary>
    /// F5 processes are never listed.
    /// </summary>
    public async IAsyncEnumerable<(string id, string vorgangsTyp, DateTime creationDate)> GetProcessIdList(
        string caseIdHospital)
    {
        if (!IsConnected) yield break;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) yield break;

        LeProcessIdListResponse rs;
        try
        {
            using var softCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            rs = await ClientManager.GetProcessIdList(caseIdHospital).ConfigureAwait(false);
        }
        catch (Exception)
        {
            rs = null;
        }

        if (rs is { Success: true } && rs.Data != null)
            foreach (var item in rs.Data)
                if (item.LePortalVorgangsTyp != VorgangsTyp.F5)
                    yield return (item.LePortalProcessId,
                        LeProcessStateExtensions.ConvertVorgangsTyp(item.LePortalVorgangsTyp),
                        item.CreatedDate);
    }
#endif

    public bool HasDocuments(string caseIdHospital)
    {
        if (!IsConnected) return false;

        return Documents.TryGetValue(caseIdHospital, out var doc) &&
               doc != null &&
               doc.Any();
    }

    /// <summary>
    /// Does not check the connection, so it can report pending deletes while offline.
    /// </summary>
    public bool HasPendingDocumentsToDelete(string caseIdHospital)
    {
        return DocumentsToDelete.TryGetValue(caseIdHospital, out var tobeRemoveDocs) &&
               tobeRemoveDocs.Any();
    }

    /// <summary>
    /// No initialization wait. The portal's own error detail is replaced by a fixed user-facing
    /// message.
    /// </summary>
    public async Task<LeBegehungsfallResponse> InspectionCaseCasesUpdate(IList<LeBegehungsfallDTO> cases,
        int updatingUserId)
    {
        if (!IsLePortalAvailable)
            return new LeBegehungsfallResponse
                { Success = false, ErrorMessage = "Das LE-Portal steht aktuell nicht zur Verfügung!" };

        var rs = await ClientManager.InspectionProcessCasesUpdate(cases, updatingUserId).ConfigureAwait(false);

        if (rs is null || !rs.Success)
            return new LeBegehungsfallResponse
            {
                Success = false,
                ErrorMessage = "Es ist ein Fehler beim Aktualisieren der Begehungsantwort aufgetreten!"
            };

        return new LeBegehungsfallResponse
        {
            Success = true
        };
    }

    public async Task<LeQuestionUpdateResponse> InspectionCaseQuestionUpdate(LeQuestionUpdateRequest request)
    {
        if (!IsLePortalAvailable)
            return new LeQuestionUpdateResponse
                { Success = false, ErrorMessage = "Das LE-Portal steht aktuell nicht zur Verfügung!" };

        var rs = await ClientManager.InspectionProcessQuestionUpdate(request).ConfigureAwait(false);

        if (rs is null || !rs.Success)
            return new LeQuestionUpdateResponse
            {
                Success = false,
                ErrorMessage = "Es ist ein Fehler beim Aktualisieren der Begehungsantwort aufgetreten!"
            };

        return new LeQuestionUpdateResponse
        {
            Success = true
        };
    }

    /// <summary>
    /// Any exception is logged and reported as not locked.
    /// </summary>
    public async Task<(bool isLocked, ProcessLockedState state, DateTime? minDate)> IsProcessLocked(string processId)
    {
        try
        {
            var result = await ClientManager.IsProcessLocked(processId).ConfigureAwait(false);
            return (result.ProcessLockedState is { } state && state != ProcessLockedState.NoLock, result.ProcessLockedState ?? ProcessLockedState.NoLock, result.LockedByDate);
        }
        catch (Exception e)
        {
            MDMSeriLog.Instance.Entry(e);
            return (false, ProcessLockedState.NoLock, null);
        }
    }

    public async Task<CaldaVexAuthorizeResponse> CaldaVexAuthorize(string dbTenant)
    {
        try
        {
            // Allows up to 60 seconds for authorization.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            return await ClientManager.CaldaVexAuthorize(dbTenant, cts.Token);
        }
        catch (Exception e)
        {
            MDMSeriLog.Instance.Error(e, "Error while authorizing CaldaVex");
            return new CaldaVexAuthorizeResponse
            {
                ErrorMessage = "Error while authorizing CaldaVex. See log for details!",
                Success = false
            };
        }
    }
    
    /// <summary>
    /// Moves a cached document into the pending-delete queue. Returns true also when the document
    /// is not cached, in which case nothing is queued. The lookup ignores case; the queue uses the
    /// cached key's casing.
    /// </summary>
    public bool RemoveDocument(string documentId, string caseIdHospital)
    {
        if (!IsConnected) return false;

        LeDocument doc = null;

        if (Documents.TryGetValue(caseIdHospital, out var docs) && docs != null)
            doc = docs.FirstOrDefault(p =>
                p.Key.Equals(documentId, StringComparison.OrdinalIgnoreCase)).Value;

        if (doc == null) return true;

        if (DocumentsToDelete.TryGetValue(caseIdHospital, out var index) && index != null)
        {
            index.TryAdd(doc.DocumentId, doc);
        }
        else
        {
            DocumentsToDelete[caseIdHospital] = new ConcurrentDictionary<string, LeDocument>();
            DocumentsToDelete[caseIdHospital].TryAdd(doc.DocumentId, doc);
        }

        RemoveFromCache(caseIdHospital, documentId);

        return true;
    }

    /// <summary>
    /// Returns false as soon as a document's case is not cached; unlocks already applied stay
    /// applied. The cached instances are updated, not the passed ones, and only when the portal
    /// accepts the unlock.
    /// </summary>
    public async Task<bool> UnlockDocuments(int uploadingUserId, string uploadedUserFullName,
        IEnumerable<LeDocument> docs, string uploadStateOnSuccess)
    {
        if (!IsLePortalAvailable) return false;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return false;

        var leDocuments = docs.ToArray();
        foreach (var document in leDocuments)
        {
            if (!Documents.TryGetValue(document.CaseIdHospital, out var docs2) || docs2 == null)
                return false;

            // Exact, case-sensitive id match against every passed document.
            var unlockingDocs = docs2.Where(p => leDocuments.Any(d => d.DocumentId == p.Key))
                .Select(p => p.Value)
                .ToList();

            if (await ClientManager.UnlockDocuments(uploadingUserId, unlockingDocs).ConfigureAwait(false))
                foreach (var d in unlockingDocs)
                {
                    d.UploadState = uploadStateOnSuccess;
                    d.UploadedBy = uploadingUserId;
                    d.UploadedByUserName = uploadedUserFullName;
                }
        }

        return true;
    }

    /// <summary>
    /// null means unavailable, false means the portal rejected the update.
    /// </summary>
    public async Task<bool?> UpdateComplaint(int complaintId)
    {
        if (!IsLePortalAvailable) return null;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return null;

        var rs = await ClientManager.UpdateComplaint(complaintId).ConfigureAwait(false);
        return rs is { Success: true };
    }

    /// <summary>
    /// With onlyUpdateCache the document is marked as user-changed and cached without any portal
    /// call, though initialization must still succeed. Otherwise the server's returned document
    /// replaces the cache entry, not the passed one.
    /// </summary>
    public async Task<bool> UpdateDocument(LeDocument document, string caseIdHospital, bool onlyUpdateCache,
        bool updateBinaryFile)
    {
        if (!IsConnected) return false;

        if (!await WaitForInitializeTask().ConfigureAwait(false)) return false;

        if (onlyUpdateCache)
        {
            document.HasChangesByUserInput = true;
            AddToCache(caseIdHospital, document);
            return true;
        }

        var updatedDoc = default(LeDocument);

        if (updateBinaryFile)
        {
            // Opened with ReadWrite sharing so the file may stay open elsewhere; closed after the
            // call.
            using var fileStream = new FileStream(document.FilePath, FileMode.Open, FileAccess.Read,
                FileShare.ReadWrite);
            updatedDoc = await ClientManager
                .UpdateDocument(document, new FileParameter(fileStream, document.DocumentId, string.Empty))
                .ConfigureAwait(false);
        }
        else
        {
            updatedDoc = await ClientManager.UpdateDocument(document, null).ConfigureAwait(false);
        }

        if (updatedDoc == null) return false;

        AddToCache(caseIdHospital, updatedDoc);

        return true;
    }

    /// <summary>
    /// Disposes every cached stream, including ones already handed to callers.
    /// </summary>
    internal void CleanMemory()
    {
        foreach (var fileKey in Mmfiles.Keys)
        {
            // TryRemove ensures only the remover of a key disposes its stream.
            var removed = Mmfiles.TryRemove(fileKey, out var removedFileStream);
            if (removed) removedFileStream!.Dispose();
        }
    }
}
