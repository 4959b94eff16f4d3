// Stand-in for the document client of the QUAMERA archive's HTTP client package: upload, metadata, PDF download.
using System.Net.Http.Headers;
using QUAMERA.AVP8.WebApiCore.Client.Contracts;

namespace QUAMERA.AVP8.WebApiCore.Client
{
    public class DocumentClient : ClientBase
    {
        public DocumentClient(string baseUrl)
            : base(baseUrl)
        { }

        /// <summary>Stores the file (multipart field "file") under the caller's document id (field "DokIdFremdsystem").</summary>
        public async Task<DocumentStoreResult> UploadDocumentFromFSAsync(FileParameter file, string dokIdFremdsystem, CancellationToken cancellationToken = default)
        {
            var fileContent = new StreamContent(file.Data);
            fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse(file.ContentType ?? "application/octet-stream");
            var content = new MultipartFormDataContent
            {
                { fileContent, "file", file.FileName ?? "file" },
                { new StringContent(dokIdFremdsystem ?? string.Empty), "DokIdFremdsystem" },
            };

            var response = await SendAsync(HttpMethod.Post, "api/documents", content, cancellationToken).ConfigureAwait(false);
            return await ReadJsonAsync<DocumentStoreResult>(response, cancellationToken).ConfigureAwait(false);
        }

        public async Task SetDocumentMetadataAsync(DocumentMetadataModel body, CancellationToken cancellationToken = default)
        {
            using var response = await SendAsync(HttpMethod.Post, "api/documents/metadata", ToJsonContent(body), cancellationToken).ConfigureAwait(false);
        }

        public async Task<FileResponse> GetDocumentPDFByNLFDAsync(string nlfd, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(HttpMethod.Get, "api/documents/" + Uri.EscapeDataString(nlfd) + "/pdf", null, cancellationToken).ConfigureAwait(false);
            var headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key, h => h.Value, StringComparer.OrdinalIgnoreCase);
            var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
            return new FileResponse((int)response.StatusCode, headers, stream, response);
        }
    }
}
