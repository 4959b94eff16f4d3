/*
 * Maps each LE-portal operation onto one Worker request through the inherited SendAsync, FileAsync
 * and PostFormAsync helpers. Calls that return lists replace a null answer with an empty list,
 * either inline or through the private Dates2 and Dates3 helpers, so callers can enumerate results
 * directly. Only the six date queries and CaldaVexAuthorize accept a cancellation token; every
 * other call passes default. Values used as route segments go through Segment before they are
 * appended to the path.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    /// <summary>
    /// Client of the Worker's LE-portal API, "api/LePortal/...". Routes the Worker has are used as
    /// they are (DeleteDocument, getLeDocuments, portal/le/details, Hospital/LeDates, CheckStates);
    /// the others are named after the call, with simple values in the query and objects as JSON body.
    /// </summary>
    public class LePortalClient : WorkerClient
    {
        public LePortalClient()
            : base("LePortal")
        {
        }

        /// <summary>
        /// All three values travel as named parameters, and no body is sent.
        /// </summary>
        public Task<LeCheckInResponse> CheckInAsync(bool requestAcknowledgeAfterUpload, string processId, int checkedInByUserId) =>
            SendAsync<LeCheckInResponse>(HttpMethod.Post, "CheckIn", null, default, ("processId", processId),
                ("requestAcknowledgeAfterUpload", requestAcknowledgeAfterUpload), ("checkedInByUserId", checkedInByUserId));

        public Task<LeCheckOutResponse> CheckOutAsync(string processId, int checkOutByUserId) =>
            SendAsync<LeCheckOutResponse>(HttpMethod.Post, "CheckOut", null, default, ("processId", processId),
                ("checkOutByUserId", checkOutByUserId));

        /// <summary>
        /// The action path ends in a fixed segment "0". The request object is the body, and a null
        /// answer becomes an empty list.
        /// </summary>
        public async Task<ICollection<LeProcessState>> CheckProcessStateAsync(CheckProcessStateRequest request) =>
            await SendAsync<List<LeProcessState>>(HttpMethod.Post, "CheckStates/0", request, default).ConfigureAwait(false)
            ?? new List<LeProcessState>();

        /// <summary>
        /// The documents form the JSON body and the user id is a named parameter; a null answer
        /// becomes an empty list.
        /// </summary>
        public async Task<ICollection<LeDocument>> DeleteUploadedDocumentAsync(IEnumerable<LeDocument> documents, int executedByUserId) =>
            await SendAsync<List<LeDocument>>(HttpMethod.Post, "DeleteUploadedDocument", documents, default,
                ("executedByUserId", executedByUserId)).ConfigureAwait(false) ?? new List<LeDocument>();

        /// <summary>
        /// A GET download; the caller owns the FileResponse and must dispose it to free the stream
        /// and the HTTP response.
        /// </summary>
        public Task<FileResponse> FileContentAsync(string documentId) =>
            FileAsync(HttpMethod.Get, "FileContent", default, ("documentId", documentId));

        /// <summary>
        /// The answer is read as a list of three-part tuples, and Dates3 only awaits it and turns
        /// null into an empty list. The element names Date, CheckOperation and OperationStatus
        /// exist only in C#, not in the transferred data.
        /// </summary>
        public Task<List<(DateTimeOffset? Date, string CheckOperation, string OperationStatus)>> GetCheckIndicatorDateAsync(string caseIdHospital, CancellationToken cancellationToken) =>
            Dates3(SendAsync<List<(DateTimeOffset?, string, string)>>(HttpMethod.Get, "GetCheckIndicatorDate", null, cancellationToken, ("caseIdHospital", caseIdHospital)));

        public Task<List<(DateTimeOffset? Date, string CheckOperation, string OperationStatus)>> GetConfirmationOfMdDocumentsReceivedOnDateAsync(string caseIdHospital, CancellationToken cancellationToken) =>
            Dates3(SendAsync<List<(DateTimeOffset?, string, string)>>(HttpMethod.Get, "GetConfirmationOfMdDocumentsReceivedOnDate", null, cancellationToken, ("caseIdHospital", caseIdHospital)));

        /// <summary>
        /// The four Dates2 calls differ only in the action name; each sends caseIdHospital and gets
        /// back pairs of date and tenant name.
        /// </summary>
        public Task<List<(DateTimeOffset? Date, string TenantName)>> GetReceiptOfRequestDocumentDateAsync(string caseIdHospital, CancellationToken cancellationToken) =>
            Dates2("GetReceiptOfRequestDocumentDate", caseIdHospital, cancellationToken);

        public Task<List<(DateTimeOffset? Date, string TenantName)>> GetExaminationDateAsync(string caseIdHospital, CancellationToken cancellationToken) =>
            Dates2("GetExaminationDate", caseIdHospital, cancellationToken);

        public Task<List<(DateTimeOffset? Date, string TenantName)>> GetShippingScheduledByDateAsync(string caseIdHospital, CancellationToken cancellationToken) =>
            Dates2("GetShippingScheduledByDate", caseIdHospital, cancellationToken);

        public Task<List<(DateTimeOffset? Date, string TenantName)>> GetMdReportReceivedOnDateAsync(string caseIdHospital, CancellationToken cancellationToken) =>
            Dates2("GetMdReportReceivedOnDate", caseIdHospital, cancellationToken);

        public Task<LeDocumentTypesResponse> GetDocumentTypesAsync() =>
            SendAsync<LeDocumentTypesResponse>(HttpMethod.Get, "GetDocumentTypes", null, default);

        public Task<LeKdlTypesResponse> GetKdlTypesAsync() =>
            SendAsync<LeKdlTypesResponse>(HttpMethod.Get, "GetKdlTypes", null, default);

        /// <summary>
        /// The case id is a path segment, not a parameter: for "123" the action becomes
        /// "Hospital/LeDates/" followed by Segment("123"). A null answer becomes an empty list.
        /// </summary>
        public async Task<ICollection<LeDateOfCommissioningResponse>> GetDateOfCommissioningAsync(string caseIdHospital) =>
            await SendAsync<List<LeDateOfCommissioningResponse>>(HttpMethod.Get, "Hospital/LeDates/" + Segment(caseIdHospital), null, default)
                .ConfigureAwait(false) ?? new List<LeDateOfCommissioningResponse>();

        public Task<LeMaxUploadSizeResponse> GetMaxUploadSizeAsync(string caseIdHospital) =>
            SendAsync<LeMaxUploadSizeResponse>(HttpMethod.Get, "GetMaxUploadSize", null, default, ("caseIdHospital", caseIdHospital));

        public async Task<ICollection<LeDocument>> GetDocumentsAsync(DocumentsRequest request) =>
            await SendAsync<List<LeDocument>>(HttpMethod.Post, "getLeDocuments", request, default).ConfigureAwait(false)
            ?? new List<LeDocument>();

        public Task<LeProcessDetailsResponse> GetProcessDetailsAsync(LeProcessDetailsRequest request) =>
            SendAsync<LeProcessDetailsResponse>(HttpMethod.Post, "portal/le/details", request, default);

        /// <summary>
        /// The value is sent under the plural name caseIdsHospital, unlike the caseIdHospital used
        /// by the other calls.
        /// </summary>
        public Task<LeRequirementProcessIdResponse> GetRequirementProcessIdAsync(string caseIdsHospital) =>
            SendAsync<LeRequirementProcessIdResponse>(HttpMethod.Get, "GetRequirementProcessId", null, default, ("caseIdsHospital", caseIdsHospital));

        /// <summary>
        /// The case list forms the body and the acting user id is a named parameter.
        /// </summary>
        public Task<LeBegehungsfallResponse> ProcessSaveInspectionCaseDataAsync(IEnumerable<LeBegehungsfallDTO> cases, int updatingUserId) =>
            SendAsync<LeBegehungsfallResponse>(HttpMethod.Post, "ProcessSaveInspectionCaseData", cases, default, ("updatingUserId", updatingUserId));

        public Task<LeQuestionUpdateResponse> InspectionProcessQuestionUpdateAsync(LeQuestionUpdateRequest request) =>
            SendAsync<LeQuestionUpdateResponse>(HttpMethod.Post, "InspectionProcessQuestionUpdate", request, default);

        public Task<LeProcessLockedResponse> IsProcessLockedAsync(string processId) =>
            SendAsync<LeProcessLockedResponse>(HttpMethod.Get, "IsProcessLocked", null, default, ("processId", processId));

        /// <summary>
        /// The value is sent under the name dbTentant, as in the tuple; changing that name changes
        /// what the Worker receives.
        /// </summary>
        public Task<CaldaVexAuthorizeResponse> CaldaVexAuthorizeAsync(string dbTentant, CancellationToken cancellationToken) =>
            SendAsync<CaldaVexAuthorizeResponse>(HttpMethod.Get, "CaldaVexAuthorize", null, cancellationToken, ("dbTentant", dbTentant));

        /// <summary>
        /// Both ids become path segments, giving "DeleteDocument/" + Segment(documentId) + "/" +
        /// Segment(userId); nothing goes in the body or the query.
        /// </summary>
        public Task<bool> DeleteDocumentAsync(string documentId, int userId) =>
            SendAsync<bool>(HttpMethod.Post, "DeleteDocument/" + Segment(documentId) + "/" + Segment(userId), null, default);

        /// <summary>
        /// documents forms the body and uploadingUserId is a named parameter; the bool is the
        /// Worker's answer.
        /// </summary>
        public Task<bool> UnlockDocumentsAsync(int uploadingUserId, IEnumerable<LeDocument> documents) =>
            SendAsync<bool>(HttpMethod.Post, "UnlockDocuments", documents, default, ("uploadingUserId", uploadingUserId));

        public Task<LeUpdateComplaintResponse> UpdateComplaintAsync(int complaintId) =>
            SendAsync<LeUpdateComplaintResponse>(HttpMethod.Post, "UpdateComplaint", null, default, ("complaintId", complaintId));

        /// <summary>
        /// Adds the document field first, then one "files" field per entry, so several files share
        /// one field name. A null list sends the document alone.
        /// </summary>
        public Task<LeDocument> UpdateDocumentAsync(LeDocument document, List<FileParameter> files)
        {
            var fields = new List<(string, object)> { ("document", document) };
            files?.ForEach(f => fields.Add(("files", f)));
            return PostFormAsync<LeDocument>("UpdateDocument", fields, default);
        }

        /// <summary>
        /// Besides the document and file form fields, complaintId and lockFile travel as named
        /// parameters.
        /// </summary>
        public Task<LeUploadFileResponse> UploadFileAsync(int complaintId, bool lockFile, LeDocument document, FileParameter file) =>
            PostFormAsync<LeUploadFileResponse>("UploadFile", new (string, object)[] { ("document", document), ("files", file) }, default,
                ("complaintId", complaintId), ("lockFile", lockFile));

        public Task<LeProcessIdListResponse> GetProcessIdListAsync(string caseIdHospital) =>
            SendAsync<LeProcessIdListResponse>(HttpMethod.Get, "GetProcessIdList", null, default, ("caseIdHospital", caseIdHospital));

        /// <summary>
        /// Sends a GET to the given action with caseIdHospital and returns the pairs, or an empty
        /// list when the answer is null.
        /// </summary>
        private async Task<List<(DateTimeOffset? Date, string TenantName)>> Dates2(string action, string caseIdHospital, CancellationToken cancellationToken) =>
            await SendAsync<List<(DateTimeOffset?, string)>>(HttpMethod.Get, action, null, cancellationToken, ("caseIdHospital", caseIdHospital))
                .ConfigureAwait(false) ?? new List<(DateTimeOffset?, string)>();

        /// <summary>
        /// Static because it only awaits a request already started by its caller; taking the Task
        /// rather than an action name lets both three-part date calls share it.
        /// </summary>
        private static async Task<List<(DateTimeOffset? Date, string CheckOperation, string OperationStatus)>> Dates3(Task<List<(DateTimeOffset?, string, string)>> request) =>
            await request.ConfigureAwait(false) ?? new List<(DateTimeOffset?, string, string)>();
    }
}
