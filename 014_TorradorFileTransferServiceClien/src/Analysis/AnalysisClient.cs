/*
 * Maps each analysis call onto one Worker action through the inherited SendAsync, with no body and
 * no cancellation token; the base constructor is given "Analysis" as the controller name.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Client.Analysis;

namespace Torrador.FileTransfer.Service.Network.Analysis
{
    /// <summary>
    /// Client of the Worker's analysis API, "api/Analysis/GetAnalysis" and
    /// "api/Analysis/RefreshAnalysis".
    /// </summary>
    public class AnalysisClient : WorkerClient
    {
        public AnalysisClient()
            : base("Analysis")
        {
        }

        /// <summary>
        /// A null answer becomes an empty list, so callers can enumerate the result without a null
        /// check.
        /// </summary>
        public async Task<ICollection<AnalysisEntry>> GetAnalysisAsync() =>
            await SendAsync<List<AnalysisEntry>>(HttpMethod.Get, "GetAnalysis", null, default).ConfigureAwait(false)
            ?? new List<AnalysisEntry>();

        public Task<bool> RefreshAnalysisAsync() =>
            SendAsync<bool>(HttpMethod.Post, "RefreshAnalysis", null, default);
    }
}
