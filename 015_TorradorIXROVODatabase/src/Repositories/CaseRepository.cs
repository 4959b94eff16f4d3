using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Repositories;

/// <summary>
/// Loads case entities from the import views of a tenant database.
/// </summary>
public class CaseRepository
{
    private readonly IXROVOAppDbContext _dbContext;

    public CaseRepository(IXROVOAppDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// The imported cases with the given import ids, built as new (unsaved) cases by
    /// ComplaintHelper.GetCases. A complaint id or simulation variant, when given, is set on each
    /// case.
    /// </summary>
    public async IAsyncEnumerable<tEvraraCase> LoadCaseEntities(int? complaintId, int? simVarId, CaseImportSource importSource, int currentUserId, List<int> caseIds)
    {
        await foreach (var cse in ComplaintHelper.GetCases(_dbContext, caseIds, importSource, currentUserId).ConfigureAwait(false))
        {
            if (complaintId.HasValue)
            {
                cse.ComplaintID = complaintId.Value;
            }

            if (simVarId.HasValue)
            {
                cse.SimVarID = simVarId.Value;
            }

            yield return cse;
        }
    }
}
