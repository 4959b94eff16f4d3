using System.Globalization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Identity;

/// <summary>
/// ASP.NET Core Identity store over tEvraraUser of the tenant database: the user name is LogIn,
/// the id is UserID.
/// </summary>
public class IXROVOUserStore : IUserPasswordStore<tEvraraUser>
{
    private readonly IXROVOAppDbContext _dbContext;
    private readonly ConfigManager _configManager;
    private readonly IHttpContextAccessor _httpContextAccessor;

    public IXROVOUserStore(IXROVOAppDbContext dbContext, ConfigManager configManager, IHttpContextAccessor httpContextAccessor)
    {
        _dbContext = dbContext;
        _configManager = configManager;
        _httpContextAccessor = httpContextAccessor;
    }

    /// <summary>
    /// Each access calls Connect, which sets the connection only once per context, so later calls
    /// stay on the same tenant.
    /// </summary>
    private IXROVOAppDbContext Db => TenantConnection.Connect(_dbContext, _configManager, _httpContextAccessor);

    /// <summary>
    /// Invariant culture, so FindByIdAsync can parse the id back.
    /// </summary>
    public Task<string> GetUserIdAsync(tEvraraUser user, CancellationToken cancellationToken)
        => Task.FromResult(user.UserID.ToString(CultureInfo.InvariantCulture));

    public Task<string> GetUserNameAsync(tEvraraUser user, CancellationToken cancellationToken)
        => Task.FromResult(user.LogIn);

    public Task SetUserNameAsync(tEvraraUser user, string userName, CancellationToken cancellationToken)
    {
        user.LogIn = userName;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Derived from LogIn, not stored: "jdoe" gives "JDOE".
    /// </summary>
    public Task<string> GetNormalizedUserNameAsync(tEvraraUser user, CancellationToken cancellationToken)
        => Task.FromResult(user.LogIn?.ToUpperInvariant());

    /// <summary>
    /// Nothing to keep, because the normalized name is always derived from LogIn.
    /// </summary>
    public Task SetNormalizedUserNameAsync(tEvraraUser user, string normalizedName, CancellationToken cancellationToken)
        => Task.CompletedTask;

    public async Task<IdentityResult> CreateAsync(tEvraraUser user, CancellationToken cancellationToken)
    {
        Db.tEvraraUser.Add(user);
        // A failed save throws; this method never returns a failed IdentityResult.
        await Db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return IdentityResult.Success;
    }

    public async Task<IdentityResult> UpdateAsync(tEvraraUser user, CancellationToken cancellationToken)
    {
        Db.tEvraraUser.Update(user);
        await Db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return IdentityResult.Success;
    }

    public async Task<IdentityResult> DeleteAsync(tEvraraUser user, CancellationToken cancellationToken)
    {
        Db.tEvraraUser.Remove(user);
        await Db.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return IdentityResult.Success;
    }

    public Task<tEvraraUser> FindByIdAsync(string userId, CancellationToken cancellationToken)
    {
        // A non-numeric id, or one outside the int range, finds no user instead of throwing.
        if (!int.TryParse(userId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
        {
            return Task.FromResult<tEvraraUser>(null);
        }

        return Db.tEvraraUser.FirstOrDefaultAsync(u => u.UserID == id, cancellationToken);
    }

    /// <summary>
    /// Matches GetNormalizedUserNameAsync: LogIn upper-cased, here by the database inside the
    /// query.
    /// </summary>
    public Task<tEvraraUser> FindByNameAsync(string normalizedUserName, CancellationToken cancellationToken)
        => Db.tEvraraUser.FirstOrDefaultAsync(u => u.LogIn.ToUpper() == normalizedUserName, cancellationToken);

    public Task SetPasswordHashAsync(tEvraraUser user, string passwordHash, CancellationToken cancellationToken)
    {
        // Only sets the property; the hash reaches the database with the next CreateAsync or
        // UpdateAsync.
        user.PasswordHash = passwordHash;
        return Task.CompletedTask;
    }

    public Task<string> GetPasswordHashAsync(tEvraraUser user, CancellationToken cancellationToken)
        => Task.FromResult(user.PasswordHash);

    /// <summary>
    /// A null or empty hash counts as no password.
    /// </summary>
    public Task<bool> HasPasswordAsync(tEvraraUser user, CancellationToken cancellationToken)
        => Task.FromResult(!string.IsNullOrEmpty(user.PasswordHash));

    /// <summary>
    /// The context belongs to the DI scope, so the store does not dispose it.
    /// </summary>
    public void Dispose()
    {
    }
}
