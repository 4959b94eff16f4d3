/*
 * Runs the on-premise handover end to end inside one test process. An ASP.NET Core host on a free
 * local port maps the proxy hub behind a test API-key scheme, and the messaging services are
 * registered with the path of the stub container's build output and the host's URL. The test
 * builds an MBEG message for a seeded case and passes it to the queue manager. It then reads back
 * the single file the container wrote to the folder named by WCF_PROXY_SENT_FOLDER.
 */
using System.Security.Claims;
using System.Text.Encodings.Web;
using Backend.Tests.Database;
using Backend.Tests.Edifact;
using EdiFabric;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database.Tables;
using Torrador.Wcf.Proxy.Hub;

namespace Backend.Tests.Common;

/// <summary>
/// The on-premise path: the queue manager starts the proxy container (stubs/WcfProxyContainer),
/// which connects to /hubs/WcfProxy, is sent the message and, standing in for SAP, writes it to a
/// folder. Behind the EDIFACT token check, as in MessagingTests.
/// </summary>
[Collection(nameof(EdiFabricCollection))]
public class WcfProxyTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the EdiFabric token is set before every test.
    /// The shared collection keeps these tests from running at the same time as the other EDIFACT
    /// tests that also set it.
    /// </summary>
    public WcfProxyTests() => SerialKey.SetToken("token-from-the-licence-server");

    [Fact]
    public async Task MbegIsHandedToTheProxyContainer()
    {
        using var tenant = new TestTenant();
        string sent = Path.Combine(tenant.Folder, "Sap");
        // The variable is set in this process before the container is started, so the container
        // can inherit it and knows where to write the message.
        Environment.SetEnvironmentVariable("WCF_PROXY_SENT_FOLDER", sent);
        // BaseDirectory ends with a separator, and trimming it makes Name the last folder. For an
        // output path ending in bin/Debug/<framework>/, Name is <framework> and Parent.Name is
        // Debug, so the stub is taken from the same configuration and framework folder.
        var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        string proxyPath = Path.Combine(Foundation.TempFolder.RepositoryRoot(), "stubs", "WcfProxyContainer", "bin", output.Parent!.Name, output.Name);

        var builder = WebApplication.CreateBuilder();
        // Port 0 lets the operating system pick a free port. The real address is known only after
        // StartAsync and is read from app.Urls.
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        // The handler is registered under the hub's own scheme name, so hub authorization on that
        // scheme runs ApiKeyHandler.
        builder.Services.AddAuthentication().AddScheme<AuthenticationSchemeOptions, ApiKeyHandler>(WcfProxyHubConstants.CustomTokenScheme, null);
        builder.Services.AddAuthorization();
        string url = "";
        // The lambda captures the local variable url, not its current value. It therefore uses
        // whatever url holds when it runs, and url is filled in only after the host has started.
        MessagingTests.AddMessaging(builder.Services, tenant, options => (options.ProxyPath, options.ProxyUrl) = (proxyPath, url));
        await using var app = builder.Build();
        // Authentication must come before authorization, or the authorization step would see no
        // authenticated user for the hub.
        app.UseAuthentication();
        app.UseAuthorization();
        app.MapHub<WcfProxyHub>("/hubs/WcfProxy");
        await app.StartAsync();
        url = app.Urls.First();

        using var db = tenant.NewContext();
        int complaintId = await MessagingTests.SeedCase(db);
        // The arguments are the message id, a second number, the insurance number, the complaint
        // id as text and the free text. The free text is checked later in the written file.
        var (mbeg, _) = await MessageHelper301.BuildMbegMessage(7, 3, "24000123", complaintId.ToString(), "Bitte um Begutachtung.", db, NullLogger.Instance);
        using var scope = app.Services.CreateScope();
        var helper = scope.ServiceProvider.GetRequiredService<MessageHelper301>();
        var row = new tEvraraMbegQueue
        {
            Message = await helper.WriteMessageToString(mbeg!, UNB_MD.Build(mbeg!.FKT.IkAbsender_03, mbeg.FKT.IkEmpfaenger_04, DateTime.Now), NullLogger.Instance),
            Url = "https://sap.example/mbeg", Tenant = "100", Institution = "KH01", Username = "rfc", Password = "pw", MessageId = 7,
        };

        // ErrorMessage is passed as the assertion message, so a failed Enqueue shows the queue
        // manager's reason.
        Assert.True(await scope.ServiceProvider.GetRequiredService<IMbegQueueManager>().Enqueue(row), row.ErrorMessage);
        Assert.True(row.IsTransmitted);
        // Assert.Single requires exactly one file in the folder and returns its path.
        string text = File.ReadAllText(Assert.Single(Directory.GetFiles(sent)));
        // Both strings are matched with the JSON spacing as written. The endpoint comes from the
        // queue row and the text comes from the MBEG's TXT segment.
        Assert.Contains("\"SapMbegEndpointUrl\": \"https://sap.example/mbeg\"", text);
        Assert.Contains("\"Klartext_01\": \"Bitte um Begutachtung.\"", text);
        await app.StopAsync();
    }

    /// <summary>The Worker's API-key scheme on /hubs: "Bearer" and the key of Startup.ApiKey.</summary>
    private sealed class ApiKeyHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
        : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        /// <summary>
        /// Authentication succeeds only when the Authorization header is exactly the expected
        /// bearer string. Any other value gives NoResult rather than Fail, so the request simply
        /// stays unauthenticated. The identity gets the scheme name as its authentication type,
        /// which makes IsAuthenticated true.
        /// </summary>
        protected override Task<AuthenticateResult> HandleAuthenticateAsync() =>
            Task.FromResult(Request.Headers.Authorization == "Bearer YOUR_API_KEY"
                ? AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(new ClaimsIdentity([new Claim("token", "token_claim")], Scheme.Name)), Scheme.Name))
                : AuthenticateResult.NoResult());
    }
}
