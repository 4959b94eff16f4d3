// Stand-in for the HTTP client package of the QUAMERA archive (QUAMERA.AVP8.WebApiCore.Client, not served):
// the part the generated clients share: base URL, bearer token, JSON (Newtonsoft) over HttpClient.
// Routes (the same in stubs/QuameraServer): POST api/users/authenticate, POST api/documents,
// POST api/documents/metadata, GET api/documents/{nlfd}/pdf, POST api/views/data.
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace QUAMERA.AVP8.WebApiCore.Client
{
    public abstract class ClientBase
    {
        private readonly HttpClient _httpClient = new HttpClient();

        protected ClientBase(string baseUrl)
        {
            BaseUrl = baseUrl.TrimEnd('/');
        }

        public string BaseUrl { get; }

        internal string BearerToken { get; set; }

        /// <summary>Sends the request; any status other than 2xx throws an HttpRequestException.</summary>
        protected async Task<HttpResponseMessage> SendAsync(HttpMethod method, string route, HttpContent content, CancellationToken cancellationToken)
        {
            using var request = new HttpRequestMessage(method, BaseUrl + "/" + route) { Content = content };
            if (BearerToken != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", BearerToken);
            }

            var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                string text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                response.Dispose();
                throw new HttpRequestException($"{method} {route} answered {(int)response.StatusCode}: {text}", null, response.StatusCode);
            }

            return response;
        }

        protected static HttpContent ToJsonContent(object body) =>
            new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

        protected static async Task<T> ReadJsonAsync<T>(HttpResponseMessage response, CancellationToken cancellationToken)
        {
            using (response)
            {
                string text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(text);
            }
        }
    }
}
