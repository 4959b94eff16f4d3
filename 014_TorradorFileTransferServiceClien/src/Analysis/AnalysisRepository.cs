/*
 * Streams and refreshes analysis data through the client manager inherited from the base
 * repository. Each call first awaits the base class's initialization and, if that reports failure,
 * returns at once with an empty stream or false.
 */
using Torrador.FileTransfer.Service.Network.Analysis;
using Torrador.IXROVO.Common.Config;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Client.Analysis
{
	public class AnalysisRepository : BaseRepository<AnalysisClientManager, AnalysisClient>
    {
		public AnalysisRepository(ConfigManager configManager) : base(configManager)
		{

		}

		public async IAsyncEnumerable<AnalysisEntry> GetAnalysis()
		{
			if (!await WaitForInitializeTask().ConfigureAwait(false))
				yield break;

			await foreach (var analysisEntry in ClientManager.GetAnalysis().ConfigureAwait(false))
			{
				// Null entries from the manager are skipped, so callers never receive null.
				if (analysisEntry is null)
					continue;

				yield return analysisEntry;
			}
		}

		public async Task<bool> RefreshAnalysis()
		{
			if (!await WaitForInitializeTask().ConfigureAwait(false))
				return false;

			return await ClientManager.RefreshAnalysis().ConfigureAwait(false);
		}
	}
}
