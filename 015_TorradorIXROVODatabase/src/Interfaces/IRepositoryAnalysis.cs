/*
 * Returns an array of analysis entries for a named tenant, with an optional refresh flag.
 */
using Torrador.IXROVO.Database.Repositories;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IRepositoryAnalysis
    {
        AnalysisEntry[] GetAnalysis(string dbTenant, bool forceRefresh = false);
    }
}
