/*
 * Registers the tenant's config manager and the identity services on a plain service collection.
 * The test creates a user through UserManager in one scope, then finds that user and checks
 * passwords in a second scope, so the lookup goes to the database.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Database;

public class SignInTests
{
    [Fact]
    public async Task A_user_of_the_tenant_database_is_found_by_login_and_password()
    {
        using var tenant = new TestTenant();
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSingleton(tenant.ConfigManager);
        // AddIXROVOAppDbIdentity chains onto the database registration, which supplies the context
        // the identity stores use.
        services.AddIXROVOAppDb(false).AddIXROVOAppDbIdentity();
        using var provider = services.BuildServiceProvider();

        using (var scope = provider.CreateScope())
        {
            var users = scope.ServiceProvider.GetRequiredService<UserManager<tEvraraUser>>();
            Assert.True((await users.CreateAsync(new tEvraraUser { LogIn = "anna", FullName = "Anna Muster", IsActive = true }, "Geheim-123")).Succeeded);
        }

        using (var scope = provider.CreateScope())
        {
            var users = scope.ServiceProvider.GetRequiredService<UserManager<tEvraraUser>>();
            // The name differs in case from the stored login. The test expects the lookup to find
            // the user regardless.
            var user = await users.FindByNameAsync("Anna");
            Assert.Equal("Anna Muster", user.FullName);
            Assert.True(await users.CheckPasswordAsync(user, "Geheim-123"));
            // A wrong password must give false, not throw.
            Assert.False(await users.CheckPasswordAsync(user, "falsch"));
        }
    }
}
