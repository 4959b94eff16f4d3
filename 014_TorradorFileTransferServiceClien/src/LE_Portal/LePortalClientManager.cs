/*
 * Exposes portal operations by forwarding calls to the inherited Client, mostly unchanged, and
 * returning its task. Process-state lookups go through a per-instance in-memory cache for sixty
 * seconds, keyed by case and process type. Several lookups are turned into async streams that
 * yield one entry per item in the client's response, and the date lookups take the nullable
 * DateTime out of each item. One GetShippingScheduledByDate overload uses the first streamed entry
 * to build a confirmation response.
 */
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.IXROVO.Common.Attributes;
using Torrador.IXROVO.Common.Caching;
using Torrador.IXROVO.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public class LePortalClientManager : BaseClientManager<LePortalClientManager, LePortalClient>
    {
        /// <summary>
        /// Each manager instance creates its own cache, so cached process states are not shared
        /// between instances.
        /// </summary>
        ICacheService _cacheService = new InMemoryCache();

        public LePortalClientManager(Uri baseUrl) : base(baseUrl)
        {
        }

        /// <summary>
        /// Each member carries its portal text form through EnumValue, and Unknown maps to the
        /// empty string.
        /// </summary>
        public enum LePortalStatus
        {
            [EnumValue("")]
            Unknown = 0,
            [EnumValue("DOWNLOADED")]
            Downloaded = 1,
            [EnumValue("ERROR:EXCEPTION")]
            ErrorException = 2,
            [EnumValue("ERROR:PORTAL")]
            ErrorPortal = 3,
            [EnumValue("UPLOADED")]
            Uploaded = 4,
            [EnumValue("UPLOADEDMOVINGFAILED")]
            UploadedMovingFailed = 5,
            [EnumValue("UPLOADING")]
            Uploading = 6,
            [EnumValue("UPLOADLOCKED")]
            UploadLocked = 7
        }

        /// <summary>
        /// The client takes requestAcknowledgeAfterUpload before processId, so the arguments are
        /// reordered here, not passed in declaration order.
        /// </summary>
        public Task<LeCheckInResponse> CheckIn(string processId, bool requestAcknowledgeAfterUpload, int checkedInByUserId) =>
            Client.CheckInAsync(requestAcknowledgeAfterUpload, processId, checkedInByUserId);

        public Task<LeCheckOutResponse> CheckOut(string processId, int checkOutByUserId) =>
            Client.CheckOutAsync(processId, checkOutByUserId);

        public Task<IList<LeProcessState>> CheckProcessState(CheckProcessStateRequest request, bool forceRefresh = false)
        {
            // Only CaseIdHospital and the text from ProcessTyp.Value() form the key, so requests
            // that differ in other fields share one cached result. For example, case "123" with a
            // process-type text of "X" gives "LePortalClientManager_CheckProcessState_123_X". A
            // null request throws here, before the cache is touched.
            string cacheKey = "LePortalClientManager_CheckProcessState_" + request.CaseIdHospital + "_" + request.ProcessTyp.Value();

            // Clearing the entry before GetOrSet means the factory runs again and a fresh portal
            // call is made, even within the sixty-second window.
            if (forceRefresh)
            {
                _cacheService.Clear(cacheKey);
            }

            // The factory returns a Task, so the cached value is the task itself. Callers with the
            // same key inside the sixty seconds get that same task and its result.
            return _cacheService.GetOrSet(cacheKey, () => { return LoadProcessState(request); }, TimeSpan.FromSeconds(60));
        }

        /// <summary>
        /// Copies the client's response into a new List, so the cached value is a list owned by
        /// this class, whatever collection type the client returned.
        /// </summary>
        private async Task<IList<LeProcessState>> LoadProcessState(CheckProcessStateRequest request)
        {
            IList<LeProcessState> results = new List<LeProcessState>();

            var states = await Client.CheckProcessStateAsync(request).ConfigureAwait(false);

            foreach (var state in states)
            {
                results.Add(state);
            }

            return results;
        }

        /// <summary>
        /// The local iterator defers the work: the delete request reaches the client only when the
        /// caller starts enumerating the result. Calling this method without enumerating deletes
        /// nothing.
        /// </summary>
        public IAsyncEnumerable<LeDocument> DeleteUploadedDocument(IEnumerable<LeDocument> documents, int executedByUserId)
        {
            return LoopAsync();

            async IAsyncEnumerable<LeDocument> LoopAsync()
            {
                // All deleted documents come back in one response and are then yielded one at a
                // time. Nothing is streamed from the portal itself.
                var deletedDocuments = await Client.DeleteUploadedDocumentAsync(documents, executedByUserId);

                foreach (var dD in deletedDocuments)
                {
                    yield return dD;
                }
            }
        }

        public Task<FileResponse> FileContent(string documentId) =>
            Client.FileContentAsync(documentId);

        /// <summary>
        /// EnumeratorCancellation lets a token passed through WithCancellation on the returned
        /// stream reach the client call, together with the argument token.
        /// </summary>
        public async IAsyncEnumerable<(DateTime? DateTime, string checkOperation, string OperationStatus)> GetCheckIndicatorDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var checkIndicatorResponse = await Client.GetCheckIndicatorDateAsync(caseIdHospital, cancellationToken).ConfigureAwait(false);

            foreach (var (value, checkOperation, operationStatus) in checkIndicatorResponse)
            {
                // A null value in the response item becomes a null DateTime here instead of
                // throwing. The two strings pass through unchanged.
                yield return (value?.DateTime, checkOperation, operationStatus);
            }
        }

        public async IAsyncEnumerable<(DateTime? DateTime, string TenantName)> GetReceiptOfRequestDocumentDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var receiptOfRequestDocumentDate = await Client.GetReceiptOfRequestDocumentDateAsync(caseIdHospital, cancellationToken).ConfigureAwait(false);

            foreach (var (value, tenantName) in receiptOfRequestDocumentDate)
            {
                yield return (value?.DateTime, tenantName);
            }
        }

        public async IAsyncEnumerable<(DateTime? DateTime, string TenantName)> GetExaminationDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var examinationDate = await Client.GetExaminationDateAsync(caseIdHospital, cancellationToken).ConfigureAwait(false);

            foreach (var (value, tenantName) in examinationDate)
            {
                yield return (value?.DateTime, tenantName);
            }
        }

        /// <summary>
        /// The first shipping date as a confirmation: confirmed when the portal has a date.
        /// </summary>
        public async Task<LeDocumentConfirmationResponse> GetShippingScheduledByDate(string caseIdHospital)
        {
            // Overload resolution picks the streaming overload because of the token argument. The
            // loop returns on the first entry and ignores any later ones. For example, a first
            // entry of (null, "T") gives Confirm false, ConfirmedOn null and ConfirmedByUserName
            // "T".
            await foreach (var (dateTime, tenantName) in GetShippingScheduledByDate(caseIdHospital, CancellationToken.None).ConfigureAwait(false))
            {
                return new LeDocumentConfirmationResponse
                {
                    Success = true,
                    Data = new LeDocumentConfirmation { Confirm = dateTime.HasValue, ConfirmedOn = dateTime, ConfirmedByUserName = tenantName }
                };
            }

            // An empty stream still reports Success true, with a default-constructed confirmation.
            return new LeDocumentConfirmationResponse { Success = true, Data = new LeDocumentConfirmation() };
        }

        /// <summary>
        /// The response is awaited as a whole before the first tuple is yielded, so cancelling
        /// after that point stops only the yielding.
        /// </summary>
        public async IAsyncEnumerable<(DateTime? DateTime, string TenantName)> GetShippingScheduledByDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var shippingScheduleByDate = await Client.GetShippingScheduledByDateAsync(caseIdHospital, cancellationToken).ConfigureAwait(false);

            foreach (var (value, tenantName) in shippingScheduleByDate)
            {
                yield return (value?.DateTime, tenantName);
            }
        }

        public async IAsyncEnumerable<(DateTime? DateTime, string checkOperation, string OperationStatus)> GetConfirmationOfMdDocumentsReceivedOnDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var confirmationOfMdDocumentsReceivedOnDate = await Client.GetConfirmationOfMdDocumentsReceivedOnDateAsync(caseIdHospital, cancellationToken).ConfigureAwait(false);

            foreach (var (value, checkOperation, operationStatus) in confirmationOfMdDocumentsReceivedOnDate)
            {
                yield return (value?.DateTime, checkOperation, operationStatus);
            }
        }

        public async IAsyncEnumerable<(DateTime? DateTime, string TenantName)> GetMdReportReceivedOnDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var mdReportReceivedOnDate = await Client.GetMdReportReceivedOnDateAsync(caseIdHospital, cancellationToken).ConfigureAwait(false);

            foreach (var (value, tenantName) in mdReportReceivedOnDate)
            {
                yield return (value?.DateTime, tenantName);
            }
        }

        public Task<LeDocumentTypesResponse> GetDocumentTypes() =>
            Client.GetDocumentTypesAsync();

        public Task<LeKdlTypesResponse> GetKdlTypes() =>
            Client.GetKdlTypesAsync();

        /// <summary>
        /// As with DeleteUploadedDocument, the client call runs only once enumeration begins. No
        /// token is accepted, so the caller cannot cancel it.
        /// </summary>
        public IAsyncEnumerable<LeDateOfCommissioningResponse> GetLeDateOfCommissioning(string caseIdHospital)
        {
            return LoopAsync();

            async IAsyncEnumerable<LeDateOfCommissioningResponse> LoopAsync()
            {
                var documents = await Client.GetDateOfCommissioningAsync(caseIdHospital).ConfigureAwait(false);

                foreach (var document in documents)
                {
                    yield return document;
                }
            }
        }

        public Task<LeMaxUploadSizeResponse> GetMaxUploadSize(string caseIdHospital) =>
            Client.GetMaxUploadSizeAsync(caseIdHospital);

        public IAsyncEnumerable<LeDocument> GetLeDocuments(string caseIdHospital)
        {
            // The request object is built eagerly when the method is called, but it is sent only
            // when the stream is first enumerated.
            var request = new DocumentsRequest { CaseIdHospital = caseIdHospital };

            return LoopAsync();

            async IAsyncEnumerable<LeDocument> LoopAsync()
            {
                var documents = await Client.GetDocumentsAsync(request).ConfigureAwait(false);

                foreach (var document in documents)
                {
                    yield return document;
                }
            }
        }

        public Task<LeProcessDetailsResponse> GetProcessDetails(LeProcessDetailsRequest request) =>
            Client.GetProcessDetailsAsync(request);

        public Task<LeRequirementProcessIdResponse> GetRequirementProcessId(string caseIdsHospital) =>
            Client.GetRequirementProcessIdAsync(caseIdsHospital);

        public Task<LeBegehungsfallResponse> InspectionProcessCasesUpdate(IEnumerable<LeBegehungsfallDTO> cases, int updatingUserId) =>
            Client.ProcessSaveInspectionCaseDataAsync(cases, updatingUserId);

        public Task<LeQuestionUpdateResponse> InspectionProcessQuestionUpdate(LeQuestionUpdateRequest request) =>
            Client.InspectionProcessQuestionUpdateAsync(request);

        public Task<LeProcessLockedResponse> IsProcessLocked(string processId) =>
            Client.IsProcessLockedAsync(processId);

        public Task<CaldaVexAuthorizeResponse> CaldaVexAuthorize(string dbTentant, CancellationToken cancellationToken) =>
           Client.CaldaVexAuthorizeAsync(dbTentant, cancellationToken);

        public Task<bool> RemoveDocument(string documentId, int currentUserId) =>
            Client.DeleteDocumentAsync(documentId, currentUserId);

        public Task<bool> UnlockDocuments(int uploadingUserId, IEnumerable<LeDocument> documents) =>
            Client.UnlockDocumentsAsync(uploadingUserId, documents);

        public Task<LeUpdateComplaintResponse> UpdateComplaint(int complaintId) =>
            Client.UpdateComplaintAsync(complaintId);

        /// <summary>
        /// The client expects a list of files. A null file is forwarded as a null list, and any
        /// other file is wrapped in a one-element list.
        /// </summary>
        public Task<LeDocument> UpdateDocument(LeDocument document, FileParameter file) =>
            Client.UpdateDocumentAsync(document, file == null ? null : new List<FileParameter> { file });

        /// <summary>
        /// lockFile defaults to true and is moved ahead of the document and file, to match the
        /// order of the client's parameters.
        /// </summary>
        public Task<LeUploadFileResponse> UploadDocument(int complaintId, LeDocument document, FileParameter file, bool lockFile = true) =>
            Client.UploadFileAsync(complaintId, lockFile, document, file);

        public Task<LeProcessIdListResponse> GetProcessIdList(string caseIdHospital) =>
            Client.GetProcessIdListAsync(caseIdHospital);
    }
}
