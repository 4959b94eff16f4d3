/*
 * Handles sign-in and sign-out for the MVC pages, combining ASP.NET Identity password sign-in with
 * a tenant name kept in the session. The login form offers tenants built from the connection list
 * in ConfigManager. On post, the chosen tenant is written to the session and committed before the
 * password check runs. Logout clears the application cookie and blanks the session tenant.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database.Tables;
using Torrador.FileTransfer.Service.Common.Database;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.Worker.Mvc.Models;
using Torrador.IXROVO.Database;

namespace Torrador.FileTransfer.Service.Worker.Controller.Mvc {
    [Microsoft.AspNetCore.Mvc.Controller]
    public class AccountController : MvcBaseController {
        public AccountController(IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager, ILogger<AccountController> logger) : base(database, configuration, configManager, logger) {
        }

        /// <summary>
        /// Keeps returnUrl in ViewBag so the form can post it back to the POST action.
        /// </summary>
        public IActionResult Login(string returnUrl) {
            ViewBag.ReturnUrl = returnUrl;
            return View(new LoginViewModel() {
                Tenants = TenantList()
            });
        }

        [HttpPost]
        public async Task<IActionResult> Login(LoginViewModel model, string returnUrl) {
            try {
                if (!ModelState.IsValid) {
                    // Tenants is not posted with the form, so it has to be rebuilt before the view
                    // is shown again.
                    model.Tenants = TenantList();
                    return View(model);
                }
                string? tenantName = HttpContext.Session.GetString("Tenant");
                // The sign-in is skipped only when the session already has a tenant and the user
                // is authenticated.
                if (!string.IsNullOrEmpty(tenantName)) {
                    if (User.Identity?.IsAuthenticated == true) {
                        return RedirectToLocal(returnUrl);
                    }
                }
                HttpContext.Session.SetString("Tenant", model.Tenant);
                await HttpContext.Session.CommitAsync();
                // With lockoutOnFailure set, each wrong password counts toward lockout. A failed
                // result falls through to show the form again.
                var signinResult = await SignInManager.PasswordSignInAsync(model.UserName, model.Password, model.RememberMe, lockoutOnFailure: true);
                if (signinResult.Succeeded) {
                    var user = await UserManager.FindByNameAsync(model.UserName);
                    if (user is null) {
                        throw new Exception("Unable to get user from Claim");
                    }
                    if (!user.IsActive) {
                        // An inactive user's new cookie is removed, and the throw sends control to
                        // the catch and back to the form.
                        await HttpContext.SignOutAsync(Microsoft.AspNetCore.Identity.IdentityConstants.ApplicationScheme);
                        throw new Exception("User is deactived.");
                    }
                    return RedirectToLocal(returnUrl);
                }
            } catch (Exception e) {
                // Any exception ends here, and the form is shown again with the tenant list
                // rebuilt.
                Console.WriteLine(e.Message);
            }
            model.Tenants = TenantList();
            return View(model);
        }

        private List<SelectListItem> TenantList() =>
            ConfigManager.GetConnectionsLst().Select(c => new SelectListItem(c.Name, c.Name)).ToList();

        public async Task<IActionResult> Logout() {
            try {
                if ((await HttpContext.AuthenticateAsync(Microsoft.AspNetCore.Identity.IdentityConstants.ApplicationScheme)).Succeeded == false) {
                    return RedirectToAction("Login");
                }
                await HttpContext.SignOutAsync(Microsoft.AspNetCore.Identity.IdentityConstants.ApplicationScheme);
                // An empty string counts as no tenant in Login's IsNullOrEmpty check.
                HttpContext.Session.SetString("Tenant", "");
                await HttpContext.Session.CommitAsync();
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return RedirectToAction("Login");
        }
    }
}
