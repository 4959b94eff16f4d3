using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Lib.API
{
    /// <summary>
    /// The HTTP half shared by the v6, v7 and v9 clients. Every operation of one API version lives
    /// under "{apiUrl}/{version}/" (for example "https://portal/api/v9/process/{vorgangsId}"): the
    /// path names the resource, query values that are null or empty are left out, a body is JSON or
    /// a multipart form, and the answer is JSON, plain text (ping, version) or a file. Any status
    /// outside 2xx is raised as the version's ApiException with status, body and headers; 204 gives
    /// null.
    /// </summary>
    internal sealed class ElveriaHttp
    {
        public delegate Exception ExceptionFactory(string message, int statusCode, string response,
            IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException);

        private readonly HttpClient _httpClient;
        private readonly string _baseUrl;
        private readonly JsonSerializerSettings _settings;
        private readonly ExceptionFactory _createException;

        public ElveriaHttp(HttpClient httpClient, string apiUrl, string version, JsonSerializerSettings settings,
            ExceptionFactory createException)
        {
            _httpClient = httpClient;
            _baseUrl = apiUrl.TrimEnd('/') + "/" + version + "/";
            _settings = settings;
            _createException = createException;
        }

        /// <summary>
        /// camelCase names, nulls left out and enums as their wire strings: the property names of
        /// the generated types that carry no JsonProperty attribute follow the same convention.
        /// </summary>
        public static JsonSerializerSettings CreateSettings() => new()
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new StringEnumConverter() }
        };

        /// <summary>
        /// Sends the request and reads the JSON answer into T; for T = string the body is returned
        /// as it is.
        /// </summary>
        public Task<T> SendAsync<T>(HttpMethod method, string path, object body, CancellationToken cancellationToken,
            params (string Name, object Value)[] query)
        {
            var request = new HttpRequestMessage(method, BuildUrl(path, query));
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body, _settings), Encoding.UTF8,
                    "application/json");
            }

            return ReadAsync<T>(request, cancellationToken);
        }

        /// <summary>
        /// Posts a multipart form. A value that is a FileParameter becomes the file part, a list of
        /// strings becomes one part per entry, other values their invariant text.
        /// </summary>
        public Task<T> PostFormAsync<T>(string path, CancellationToken cancellationToken,
            params (string Name, object Value)[] fields)
        {
            var form = new MultipartFormDataContent();
            foreach (var (name, value) in fields)
            {
                switch (value)
                {
                    case null:
                        break;
                    case Models.FileParameter file:
                        var content = new StreamContent(file.Data);
                        content.Headers.ContentType = MediaTypeHeaderValue.Parse(
                            string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType);
                        form.Add(content, name, file.FileName ?? name);
                        break;
                    case IEnumerable<string> list:
                        foreach (var entry in list)
                        {
                            form.Add(new StringContent(entry ?? string.Empty), name);
                        }
                        break;
                    default:
                        form.Add(new StringContent(ToText(value)), name);
                        break;
                }
            }

            return ReadAsync<T>(new HttpRequestMessage(HttpMethod.Post, BuildUrl(path)) { Content = form },
                cancellationToken);
        }

        /// <summary>
        /// Sends the request and hands the open answer stream to create; the response stays open
        /// until the returned file object is disposed. 204 gives null.
        /// </summary>
        public async Task<T> FileAsync<T>(HttpMethod method, string path,
            Func<int, IReadOnlyDictionary<string, IEnumerable<string>>, Stream, IDisposable, T> create,
            CancellationToken cancellationToken, params (string Name, object Value)[] query) where T : class
        {
            using var request = new HttpRequestMessage(method, BuildUrl(path, query));
            var response = await _httpClient
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken)
                .ConfigureAwait(false);
            try
            {
                if (response.StatusCode == HttpStatusCode.NoContent)
                {
                    response.Dispose();
                    return null;
                }

                await ThrowUnlessSuccessAsync(response, null, cancellationToken).ConfigureAwait(false);
                var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
                return create((int)response.StatusCode, Headers(response), stream, response);
            }
            catch
            {
                response.Dispose();
                throw;
            }
        }

        private async Task<T> ReadAsync<T>(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            using (request)
            using (var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
            {
                var text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                await ThrowUnlessSuccessAsync(response, text, cancellationToken).ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.NoContent || string.IsNullOrEmpty(text))
                {
                    return default;
                }

                if (typeof(T) == typeof(string))
                {
                    return (T)(object)text;
                }

                try
                {
                    return JsonConvert.DeserializeObject<T>(text, _settings);
                }
                catch (JsonException e)
                {
                    throw _createException("Could not deserialize the response body.", (int)response.StatusCode,
                        text, Headers(response), e);
                }
            }
        }

        private async Task ThrowUnlessSuccessAsync(HttpResponseMessage response, string text,
            CancellationToken cancellationToken)
        {
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            text ??= await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            throw _createException(
                "The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").",
                (int)response.StatusCode, text, Headers(response), null);
        }

        private string BuildUrl(string path, params (string Name, object Value)[] query)
        {
            var url = new StringBuilder(_baseUrl).Append(path);
            var separator = '?';
            foreach (var (name, value) in query)
            {
                var text = value == null ? null : ToText(value);
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                url.Append(separator).Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(text));
                separator = '&';
            }

            return url.ToString();
        }

        /// <summary>
        /// A path segment, escaped.
        /// </summary>
        public static string Segment(string value) => Uri.EscapeDataString(value ?? string.Empty);

        private static string ToText(object value) => value switch
        {
            DateTimeOffset date => date.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz", CultureInfo.InvariantCulture),
            DateTime date => date.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture),
            bool flag => flag ? "true" : "false",
            IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString()
        };

        private static IReadOnlyDictionary<string, IEnumerable<string>> Headers(HttpResponseMessage response)
        {
            var headers = response.Headers.ToDictionary(h => h.Key, h => h.Value);
            foreach (var header in response.Content.Headers)
            {
                headers[header.Key] = header.Value;
            }

            return headers;
        }
    }
}
