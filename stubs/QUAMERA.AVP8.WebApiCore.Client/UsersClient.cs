// Stand-in for the users client of the QUAMERA archive's HTTP client package: the login.
namespace QUAMERA.AVP8.WebApiCore.Client
{
    public class UsersClient : ClientBase
    {
        public UsersClient(string baseUrl)
            : base(baseUrl)
        { }

        public async Task<User> AuthenticateUserAsync(AuthenticateModel body, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(HttpMethod.Post, "api/users/authenticate", ToJsonContent(body), cancellationToken).ConfigureAwait(false);
            return await ReadJsonAsync<User>(response, cancellationToken).ConfigureAwait(false);
        }
    }
}
