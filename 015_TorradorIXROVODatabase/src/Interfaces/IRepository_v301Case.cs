/*
 * Returns the v301Case view for one case id within a tenant; the return type is not marked
 * nullable.
 */
using Torrador.IXROVO.Database.Repositories;
using Torrador.IXROVO.Database.Views;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IRepository_v301Case
    {
        v301Case Cases(string dbTenant, int caseId);
    }
}
