/*
 * Wraps the license service's HTTP endpoints. The constructor builds one RestClient with the token
 * authenticator and a proxy chosen from its arguments, and each public method sends one request
 * through that shared client. The license checks upload the license file as a multipart part,
 * while the statistics call sends year and quarter as parameters. Failed requests become
 * MdmCampusLicenseManagerException carrying the whole response, except that the statistics call
 * returns null for an OK response without bytes.
 */
using System.Net;

using Microsoft.Extensions.Logging;

using Torrador.IXROVO.Common.Security.Encryption;

using RestSharp;

namespace Torrador.CampusLicense.Manager.Client;

public class MdmCampusLicenseManager
{
    internal const string MDM_CAMPUS_LICENSE_MANAGER_URI = "https://campus-license.example/public/";
    internal const string MDM_CAMPUS_LICENSE_MANAGER_API_KEY = "<API_KEY>";

    /// <summary>
    /// Shared by all calls, so every request gets the same authenticator and proxy.
    /// </summary>
    private readonly RestClient _client;
    private readonly ILogger _logger;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MdmCampusLicenseManager" /> class.
    /// </summary>
    /// <param name="logger">Logger via DI</param>
    /// <param name="proxyUrl">Url to proxy</param>
    /// <param name="proxyUser">Proxy user</param>
    /// <param name="proxyPassword">Proxy password</param>
    /// <param name="useSystemProxy">Use system proxy</param>
    public MdmCampusLicenseManager(ILogger logger, string? proxyUrl = null, string? proxyUser = null,
        string? proxyPassword = null, bool useSystemProxy = true)
    {
        // CreateProxy runs only here, so changing the proxy settings needs a new instance.
        RestClientOptions campuslicenseManagerRestClientOptions = new RestClientOptions(MDM_CAMPUS_LICENSE_MANAGER_URI) {
            Authenticator = new CampusLicenseManagerAuthenticator(),
            Proxy = CreateProxy(proxyUrl, logger, proxyUser, proxyPassword, useSystemProxy)
        };
        _logger = logger;

        _client = new RestClient(campuslicenseManagerRestClientOptions);
    }

    /// <summary>
    ///     Check if customer license is active
    /// </summary>
    /// <param name="licenseFile">Stream of the license file</param>
    /// <returns>Task with MdmCustomerIsActiveResult</returns>
    /// <exception cref="MdmCampusLicenseManagerException">On request failure</exception>
    public async Task<MdmCustomerIsActiveResult> IsActive(Func<Stream> licenseFile)
    {
        // The URL is absolute, so the base URI is not prepended. The stream is passed as a
        // factory, so RestSharp opens it while sending rather than here, and the part is named
        // licenseFile with a fixed file name.
        RestRequest request = new RestRequest($"https://campus-license.example/public/customer/isActive", Method.Post)
            .AddFile("licenseFile", licenseFile, "3MMDKManagement.liz");

        _logger.LogInformation("Executing IsActive request");

        RestResponse<MdmCustomerIsActiveResult> response = await _client.ExecutePostAsync<MdmCustomerIsActiveResult>(request).ConfigureAwait(false);

        // Only 200 counts as success. Any other status, including other 2xx codes or status 0 when
        // no response arrived, throws.
        if (response.StatusCode != HttpStatusCode.OK)
        {
            _logger.LogError("IsActive failed!");
            throw new MdmCampusLicenseManagerException("IsActive failed", response);
        }

        return response.Data;
    }

    /// <summary>
    ///     Get statistics file
    /// </summary>
    /// <param name="consideredYear">Considered year</param>
    /// <param name="consideredQuarter">Considered quarter</param>
    /// <exception cref="MdmCampusLicenseManagerException">On request failure</exception>
    /// <returns>Task with statistics file stream</returns>
    public async Task<Stream?> GetStatisticsFile(int consideredYear, int consideredQuarter)
    {
       RestRequest request = new RestRequest($"https://campus-license.example/public/statistic/download", Method.Get);

       // On a GET request RestSharp sends both values in the query string.
       request.AddParameter("consideredYear", consideredYear);
       request.AddParameter("consideredQuarter", consideredQuarter);
       
       _logger.LogInformation("Executing GetStatisticsFile request");
       _logger.LogInformation("consideredYear: {ConsideredYear}, consideredQuarter: {ConsideredQuarter}", consideredYear, consideredQuarter);
       
       RestResponse response = await _client.ExecuteGetAsync(request).ConfigureAwait(false);

       // There are three outcomes. A 200 with bytes gives a MemoryStream over the raw bytes, a 200
       // without bytes gives null, and any other status throws.
       if (response.StatusCode == HttpStatusCode.OK && response.RawBytes != null)
       {
           _logger.LogInformation("GetStatisticsFile successful");
           return new MemoryStream(response.RawBytes);
       }

       // This is reached only with RawBytes null, because the OK case with bytes already returned.
       if (response.StatusCode == HttpStatusCode.OK)
       {
           _logger.LogInformation("GetStatisticsFile failed: No content");
           return null;
       }

       _logger.LogError("GetStatisticsFile failed");
       throw new MdmCampusLicenseManagerException("GetStatisticsFile failed", response);
    }
    
    /// <summary>
    /// Returns if a customer has >EDI FABRIC< license and therefore is allowed to get a token for
    /// an edifact connection
    /// </summary>
    /// <param name="licenseFile">Stream of the license file</param>
    /// <returns>A value of type MdmEdifactTokenResult with the error message if one occures or the token when sucessful</returns>
    public async Task<MdmEdifactTokenResult> EdiFabricToken(Func<Stream> licenseFile)
    {
        RestRequest request = new RestRequest($"https://campus-license.example/public/edifact/Token", Method.Post)
            .AddFile("licenseFile", licenseFile, "3MMDKManagement.liz");

        _logger.LogInformation("Executing EdiFabricToken request");

        RestResponse<MdmEdifactTokenResult> response = await _client.ExecutePostAsync<MdmEdifactTokenResult>(request).ConfigureAwait(false);

        // Only 200 returns data. Otherwise RestSharp's error message, if any, is logged at
        // critical level, and the exception then carries the whole response.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("EdiFabricToken successful");
            return response.Data;
        }

        if(response.ErrorMessage != null)
        {
            _logger.LogCritical("EdiFabricToken failed: {Response}", response.ErrorMessage);
        }

        _logger.LogError("EdiFabricToken failed");
        throw new MdmCampusLicenseManagerException("EdiFabricToken failed", response);
    }

    /// <summary>
    /// The proxy is chosen in this order. A URL with both user and password uses those credentials,
    /// and a URL missing either uses the default credentials. Without a URL, the system proxy is
    /// used when useSystemProxy is true, and null is returned otherwise.
    /// </summary>
    private static IWebProxy CreateProxy(string? proxyUrl, ILogger logger, string? proxyUser, string? proxyPassword,
        bool useSystemProxy)
    {
        if (!string.IsNullOrEmpty(proxyUrl))
        {
            logger.LogInformation("Using proxy: {UseProxy}", proxyUrl);

            if (string.IsNullOrEmpty(proxyUser) || string.IsNullOrEmpty(proxyPassword))
            {
                logger.LogInformation("Using default credentials for proxy");
                return new WebProxy(proxyUrl) {
                    Credentials = CredentialCache.DefaultCredentials
                };
            }

            logger.LogInformation("Using specified credentials for proxy");
            // The password is expected encrypted and is decrypted with SimpleAes before use. The
            // true argument bypasses the proxy for local addresses.
            return new WebProxy(proxyUrl, true, null, new NetworkCredential(proxyUser, SimpleAes.Decrypt(proxyPassword)));
        }

        logger.LogInformation("Using system proxy: {UseProxy}", useSystemProxy);

        if (!useSystemProxy)
            return null!;

        // The machine or user proxy configuration is used, with the process's default credentials
        // attached for proxies that require authentication.
        IWebProxy? proxy = WebRequest.GetSystemWebProxy();
        proxy.Credentials = CredentialCache.DefaultCredentials;

        logger.LogInformation("Using system proxy: {UseProxy} with default credentials", useSystemProxy);

        return proxy;
    }
}
