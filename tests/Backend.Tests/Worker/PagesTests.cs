using System.Net;
using Newtonsoft.Json.Linq;

namespace Backend.Tests.Worker;

/// <summary>
/// The admin pages behind the cookie login, and the two dashboards.
/// </summary>
[Collection("Worker")]
public class PagesTests(WorkerHost worker)
{
    [Fact]
    public async Task Login_with_the_tenant_user_opens_the_admin_pages_until_logout()
    {
        using var client = worker.NewClient();
        Assert.Contains("Tenant1", await client.GetStringAsync("Account/Login"));
        var anonymous = await client.GetAsync("Configuration/Index");
        Assert.Contains("/Account/Login", anonymous.RequestMessage!.RequestUri!.ToString());

        var wrong = await client.PostAsync("Account/Login", Form(WorkerHost.Password + "x"));
        Assert.Contains("<form", await wrong.Content.ReadAsStringAsync());
        // The failed login left the tenant in the session; the dashboard still asks for the login.
        Assert.Contains("/Account/Login", (await client.GetAsync("Home/Index")).RequestMessage!.RequestUri!.ToString());
        var signedIn = await client.PostAsync("Account/Login", Form(WorkerHost.Password));

        var dashboard = await signedIn.Content.ReadAsStringAsync();
        Assert.Contains("Dashboard", dashboard);
        Assert.DoesNotContain("<form", dashboard);
        var configuration = await client.GetAsync("Configuration/Index");
        Assert.Equal(HttpStatusCode.OK, configuration.StatusCode);
        Assert.Contains("Konfiguration", await configuration.Content.ReadAsStringAsync());
        Assert.Contains("Tools", await client.GetStringAsync("Tools/Index"));
        Assert.Contains("Vorgangstyp", await client.GetStringAsync("LePortal/Index"));
        // The LE-portal page lists the portal's processes of the tenant's IK, with their count.
        var processes = JObject.Parse(await client.GetStringAsync("LePortal/Processes?vorgangsTyp=LepEmit"))["processes"]!;
        Assert.Contains("VG-1001", processes.ToString());
        Assert.Equal(processes["vorgangsListe"]!.Count(), (int)processes["pageInformation"]!["filteredDataMaxCount"]!);

        await client.GetAsync("Account/Logout");
        Assert.Contains("/Account/Login", (await client.GetAsync("Configuration/Index")).RequestMessage!.RequestUri!.ToString());
    }

    [Fact]
    public async Task Hangfire_dashboard_and_log_viewer_answer()
    {
        using var client = worker.NewClient();

        Assert.Contains("Hangfire", await client.GetStringAsync("hangfire"));
        Assert.Contains("Log.TorradorFileTransferService", await client.GetStringAsync("logviewer"));
    }

    private static FormUrlEncodedContent Form(string password) => new(new Dictionary<string, string>
    {
        ["Tenant"] = WorkerHost.Tenant, ["UserName"] = WorkerHost.UserName, ["Password"] = password,
    });
}
