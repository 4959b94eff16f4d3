using System.Globalization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Identity;

/// <summary>
/// ASP.NET Core Identity store over tEvraraUserRole of the tenant database.
/// </summary>
public class IXROVORoleStore : IRoleStore<tEvraraUserRole>
{
    private readonly IXROVOAppDbContext _dbContext;
    private readonly ConfigManager _configManager;
    private readonly IHttpContextAccessor _httpContextAccessor;

    public IXROVORoleStore(IXROVOAppDbContext dbContext, ConfigManager configManager, IHttpContextAccessor httpContextAccessor)
    {
        _dbContext = dbContext;
        _configManager = configManager;
        _httpContextAccessor = httpContextAccessor;
    }

    /// <summary>
    /// Each access calls Connect, but only the first one sets the connection; after that the scoped
    /// context stays on that tenant.
    /// </summary>
    private IXROVOAppDbContext Db => TenantConnection.Connect(_dbContext, _configManager, _httpContextAccessor);

    public async Task<IdentityResult> CreateAsync(tEvraraUserRole role, CancellationToken cancellationToken)
    {
        Db.tEvraraUserRole.Add(role);
        // A failed save throws; this method never returns a failed IdentityResult.
        await Db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return IdentityResult.Success;
    }

    public async Task<IdentityResult> UpdateAsync(tEvraraUserRole role, CancellationToken cancellationToken)
    {
        Db.tEvraraUserRole.Update(role);
        await Db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return IdentityResult.Success;
    }

    public async Task<IdentityResult> DeleteAsync(tEvraraUserRole role, CancellationToken cancellationToken)
    {
        Db.tEvraraUserRole.Remove(role);
        await Db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return IdentityResult.Success;
    }

    /// <summary>
    /// Invariant culture, so FindByIdAsync can parse the id back.
    /// </summary>
    public Task<string> GetRoleIdAsync(tEvraraUserRole role, CancellationToken cancellationToken)
        => Task.FromResult(role.UserRoleID.ToString(CultureInfo.InvariantCulture));

    public Task<string> GetRoleNameAsync(tEvraraUserRole role, CancellationToken cancellationToken)
        => Task.FromResult(role.Name);

    public Task SetRoleNameAsync(tEvraraUserRole role, string roleName, CancellationToken cancellationToken)
    {
        role.Name = roleName;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Derived from Name, not stored: "admin" gives "ADMIN".
    /// </summary>
    public Task<string> GetNormalizedRoleNameAsync(tEvraraUserRole role, CancellationToken cancellationToken)
        => Task.FromResult(role.Name?.ToUpperInvariant());

    /// <summary>
    /// Nothing to keep, because the normalized name is always derived from Name.
    /// </summary>
    public Task SetNormalizedRoleNameAsync(tEvraraUserRole role, string normalizedName, CancellationToken cancellationToken)
        => Task.CompletedTask;

    public Task<tEvraraUserRole> FindByIdAsync(string roleId, CancellationToken cancellationToken)
    {
        // A non-numeric id, or one outside the int range, finds no role instead of throwing.
        if (!int.TryParse(roleId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
        {
            return Task.FromResult<tEvraraUserRole>(null);
        }

        return Db.tEvraraUserRole.FirstOrDefaultAsync(r => r.UserRoleID == id, cancellationToken);
    }

    /// <summary>
    /// Matches GetNormalizedRoleNameAsync: the name upper-cased, here inside the query by the
    /// database.
    /// </summary>
    public Task<tEvraraUserRole> FindByNameAsync(string normalizedRoleName, CancellationToken cancellationToken)
        => Db.tEvraraUserRole.FirstOrDefaultAsync(r => r.Name.ToUpper() == normalizedRoleName, cancellationToken);

    /// <summary>
    /// The context belongs to the DI scope, so the store does not dispose it.
    /// </summary>
    public void Dispose()
    {
    }
}
