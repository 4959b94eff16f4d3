/*
 * Lists the messages for one case within a tenant; callers must pass forceRefresh, because it has
 * no default.
 */
using Torrador.IXROVO.Database.Models;
using System.Collections.Generic;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IRepositoryKAIN_INKA
    {
        IList<KAIN_INKA_Message> Messages(string dbTenant, int caseId, bool forceRefresh);
    }
}
