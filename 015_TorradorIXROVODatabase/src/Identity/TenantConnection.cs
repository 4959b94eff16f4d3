using Microsoft.AspNetCore.Http;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;

namespace Torrador.IXROVO.Database.Identity;

internal static class TenantConnection
{
    /// <summary>
    /// Points a context that has no connection yet at the tenant chosen at sign-in (the session's
    /// "Tenant"), else at the configuration's actual connection.
    /// </summary>
    public static IXROVOAppDbContext Connect(IXROVOAppDbContext dbContext, ConfigManager configManager, IHttpContextAccessor httpContextAccessor)
    {
        if (!string.IsNullOrWhiteSpace(dbContext.InstanceConnectionString))
        {
            return dbContext;
        }

        var tenant = httpContextAccessor?.HttpContext?.Session.GetString("Tenant");
        var connection = (string.IsNullOrEmpty(tenant) ? null : configManager.GetConnection(tenant)) ?? configManager.ActualConnection;
        if (connection != null)
        {
            dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
        }

        return dbContext;
    }
}
