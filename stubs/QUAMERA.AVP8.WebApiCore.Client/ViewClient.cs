// Stand-in for the view client of the QUAMERA archive's HTTP client package: rows of an archive view.
namespace QUAMERA.AVP8.WebApiCore.Client
{
    public class ViewClient : ClientBase
    {
        public ViewClient(string baseUrl)
            : base(baseUrl)
        { }

        /// <summary>Returns the view's rows as the JSON text the archive sends (an array of objects).</summary>
        public async Task<string> GetViewDataAsync(ViewDataRequestModel body, CancellationToken cancellationToken = default)
        {
            using var response = await SendAsync(HttpMethod.Post, "api/views/data", ToJsonContent(body), cancellationToken).ConfigureAwait(false);
            return await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
