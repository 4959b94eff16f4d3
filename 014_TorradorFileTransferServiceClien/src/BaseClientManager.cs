using System;
using System.Net;
using System.Net.Http;

namespace Torrador.FileTransfer.Service.Client
{
    /// <summary>
    /// Holds the Worker client of one repository. The client's HttpClient keeps the Worker's
    /// session cookie, which carries the tenant chosen by Initialize.
    /// </summary>
    public abstract class BaseClientManager<TManager, TClient>
        where TManager : BaseClientManager<TManager, TClient>
        where TClient : WorkerClient, new()
    {
        protected BaseClientManager(Uri baseUrl)
        {
            BaseUrl = baseUrl;
            Client = new TClient
            {
                BaseUrl = baseUrl.ToString(),
                HttpClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
            };
        }

        public Uri BaseUrl { get; }

        public TClient Client { get; }
    }
}
