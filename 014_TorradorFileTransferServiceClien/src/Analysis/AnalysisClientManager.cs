/*
 * Exposes the analysis calls on top of the AnalysisClient held by the base manager, and turns the
 * fetched list into an async stream.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Client.Analysis;

namespace Torrador.FileTransfer.Service.Network.Analysis
{
    /// <summary>
    /// The calls of AnalysisRepository, each handed to the Worker's analysis API.
    /// </summary>
    public class AnalysisClientManager : BaseClientManager<AnalysisClientManager, AnalysisClient>
    {
        public AnalysisClientManager(Uri baseUrl)
            : base(baseUrl)
        {
        }

        /// <summary>
        /// Nothing is sent until enumeration starts, and the whole list arrives in one request
        /// before the first entry is yielded; an empty answer yields nothing.
        /// </summary>
        public async IAsyncEnumerable<AnalysisEntry> GetAnalysis()
        {
            foreach (var entry in await Client.GetAnalysisAsync().ConfigureAwait(false))
            {
                yield return entry;
            }
        }

        public Task<bool> RefreshAnalysis() => Client.RefreshAnalysisAsync();
    }
}
