using System.Reflection;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Mvc;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    /// <summary>
    /// The EasyStrops area (route "api/{controller=EasyStrops}/{action=VersionEasyStrops}"): its
    /// version action, and the issuer and signing secret of the bearer tokens that Startup
    /// validates. The secret is made anew at each start, so a token holds for one run only.
    /// </summary>
    [Area("EasyStrops")]
    public class EasyStropsController : Microsoft.AspNetCore.Mvc.Controller
    {
        public static string Issuer { get; } = "Torrador.FileTransfer.Service.Worker";

        public static string Secret { get; } = Convert.ToBase64String(RandomNumberGenerator.GetBytes(64));

        [HttpGet]
        public IActionResult VersionEasyStrops()
        {
            var version = typeof(EasyStropsController).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            return Ok(version ?? "<unknown>");
        }
    }
}
