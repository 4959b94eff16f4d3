/*
 * Supplies the bearer token for requests. Before each request is sent, it posts the API key header
 * to the login endpoint through a separate RestClient and copies the returned token into that
 * request's Authorization header.
 */
using System.Text.Json.Serialization;

using RestSharp;
using RestSharp.Authenticators;

namespace Torrador.CampusLicense.Manager.Client;

internal class CampusLicenseManagerAuthenticator : IAuthenticator
{
    public async ValueTask Authenticate(IRestClient client, RestRequest request)
    {
        RestRequest req = new RestRequest("authentication/login", Method.Post);

        req.AddParameter(new HeaderParameter("apiKey", MdmCampusLicenseManager.MDM_CAMPUS_LICENSE_MANAGER_API_KEY));
        
        RestResponse<TokenResponse> response = await new RestClient("https://campus-license.example/public/").ExecutePostAsync<TokenResponse>(req);
            
        // AddOrUpdate replaces an Authorization header already on the request instead of adding a
        // second one.
        request.AddOrUpdateParameter(new HeaderParameter("Authorization", GetToken(response)));
    }

    private record TokenResponse
    {
        [JsonPropertyName("token")]
        public string Token { get; init; } = string.Empty;
    }

    private static string GetToken(RestResponse<TokenResponse> response)
    {
        // If the login body did not deserialize, Data is null and the header value is "Bearer "
        // with an empty token.
        return $"Bearer {response.Data?.Token}";
    }
}
