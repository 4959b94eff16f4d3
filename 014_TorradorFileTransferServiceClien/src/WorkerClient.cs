using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Torrador.FileTransfer.Service.Client.Common.DTOs;

namespace Torrador.FileTransfer.Service.Client
{
    /// <summary>
    /// HTTP client of one Worker controller ("api/{Controller}/..."): JSON in and out (Newtonsoft,
    /// as the DTOs are annotated), multipart forms for files, file answers as FileResponse. A status
    /// outside 2xx is raised as ApiException. The Worker keeps the tenant set by Initialize in its
    /// session, so the HttpClient of a manager carries cookies.
    /// </summary>
    public abstract class WorkerClient
    {
        /// <summary>
        /// Null properties are left out of the JSON that is sent, and a null in received JSON
        /// leaves the target property untouched.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new() { NullValueHandling = NullValueHandling.Ignore };

        protected WorkerClient(string controller)
        {
            Controller = controller;
        }

        public string Controller { get; }

        /// <summary>
        /// The Worker's address, e.g. "http://127.0.0.1:6000/".
        /// </summary>
        public string BaseUrl { get; set; }

        public HttpClient HttpClient { get; set; }

        /// <summary>
        /// Tells the Worker which tenant (IXROVO connection) this client works for.
        /// </summary>
        public Task InitializeAsync(string tenant, CancellationToken cancellationToken = default) =>
            SendAsync<string>(HttpMethod.Get, "Initialize", null, cancellationToken, ("tentant", tenant));

        public Task<string> PingAsync(CancellationToken cancellationToken = default) =>
            SendAsync<string>(HttpMethod.Get, "Ping", null, cancellationToken);

        public Task<string> VersionAsync(CancellationToken cancellationToken = default) =>
            SendAsync<string>(HttpMethod.Get, "Version", null, cancellationToken);

        protected Task<T> SendAsync<T>(HttpMethod method, string action, object body,
            CancellationToken cancellationToken, params (string Name, object Value)[] query) =>
            SendToAsync<T>(Controller, method, action, body, cancellationToken, query);

        /// <summary>
        /// The same for an action of another Worker controller.
        /// </summary>
        protected async Task<T> SendToAsync<T>(string controller, HttpMethod method, string action, object body,
            CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            using var request = new HttpRequestMessage(method, Url(controller, action, query));
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body, Settings), Encoding.UTF8, "application/json");
            }

            return await ReadAsync<T>(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts a multipart form: FileParameter values become file parts, other values JSON (or
        /// their text when they are strings).
        /// </summary>
        protected async Task<T> PostFormAsync<T>(string action, IEnumerable<(string Name, object Value)> fields,
            CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, Url(Controller, action, query));
            // The form is not disposed on its own. Disposing the request disposes it and every
            // part, and a StreamContent closes its stream, so file.Data cannot be read again after
            // the call.
            var form = new MultipartFormDataContent();
            // A field with a null value sends no part at all.
            foreach (var (name, value) in fields.Where(f => f.Value != null))
            {
                if (value is FileParameter file)
                {
                    var content = new StreamContent(file.Data);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(
                        string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType);
                    // Without a file name, the part is named after its field.
                    form.Add(content, name, file.FileName ?? name);
                }
                else
                {
                    // Strings go as raw text so they are not wrapped in quotes. Other values are
                    // sent as JSON, so 5 is sent as 5 and true as true.
                    form.Add(new StringContent(value as string ?? JsonConvert.SerializeObject(value, Settings)), name);
                }
            }

            request.Content = form;
            return await ReadAsync<T>(request, cancellationToken).ConfigureAwait(false);
        }

        protected async Task<FileResponse> FileAsync(HttpMethod method, string action,
            CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            using var request = new HttpRequestMessage(method, Url(Controller, action, query));
            // Only the headers are awaited, so the body can be streamed. On success the response
            // is handed to FileResponse and must be disposed through it, not here.
            var response = await HttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken)
                .ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                // ThrowAsync always throws, so the failed response is disposed here while the
                // exception passes out.
                using (response)
                {
                    await ThrowAsync(response, cancellationToken).ConfigureAwait(false);
                }
            }

            // A 204 answer gives null instead of an empty file.
            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                response.Dispose();
                return null;
            }

            var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
            return new FileResponse((int)response.StatusCode, Headers(response), stream, null, response);
        }

        private async Task<T> ReadAsync<T>(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            using var response = await HttpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                await ThrowAsync(response, cancellationToken).ConfigureAwait(false);
            }

            var text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            // An empty body gives default(T), which is null for reference types and 0 for numbers.
            if (string.IsNullOrEmpty(text))
            {
                return default;
            }

            // A body of pong is returned unchanged, while a quoted JSON body "pong" is
            // deserialized to pong. If whitespace comes before the quote, the text is returned
            // unchanged with its quotes.
            if (typeof(T) == typeof(string) && !text.StartsWith('"'))
            {
                return (T)(object)text;
            }

            return JsonConvert.DeserializeObject<T>(text, Settings);
        }

        private static async Task ThrowAsync(HttpResponseMessage response, CancellationToken cancellationToken)
        {
            var text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").",
                (int)response.StatusCode, text, Headers(response), null);
        }

        private string Url(string controller, string action, (string Name, object Value)[] query)
        {
            var url = new StringBuilder(BaseUrl.TrimEnd('/')).Append("/api/").Append(controller).Append('/').Append(action);
            var separator = '?';
            // A null value drops the whole name=value pair.
            foreach (var (name, value) in query.Where(q => q.Value != null))
            {
                // Invariant culture keeps 1.5 as 1.5 on machines that would write 1,5.
                var text = value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
                url.Append(separator).Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(text));
                separator = '&';
            }

            return url.ToString();
        }

        /// <summary>
        /// Escapes one path value: "a/b" becomes "a%2Fb", and null becomes an empty segment.
        /// </summary>
        protected static string Segment(object value) =>
            Uri.EscapeDataString(value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? string.Empty);

        private static IReadOnlyDictionary<string, IEnumerable<string>> Headers(HttpResponseMessage response)
        {
            // A content header such as Content-Type replaces a response header of the same name in
            // the result.
            var headers = response.Headers.ToDictionary(h => h.Key, h => h.Value);
            foreach (var header in response.Content.Headers)
            {
                headers[header.Key] = header.Value;
            }

            return headers;
        }
    }

    /// <summary>
    /// Carries the status code, the raw body text and all headers of a failed response.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string message, int statusCode, string response,
            IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public int StatusCode { get; }

        public string Response { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }
}
