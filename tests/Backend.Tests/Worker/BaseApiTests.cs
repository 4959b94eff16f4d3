namespace Backend.Tests.Worker;

/// <summary>
/// W1/W2: the Worker starts from its settings and answers Ping, Version and Initialize.
/// </summary>
[Collection("Worker")]
public class BaseApiTests(WorkerHost worker)
{
    [Fact]
    public async Task Answers_ping_and_version_and_binds_the_session_to_a_tenant()
    {
        using var client = worker.NewClient();

        Assert.Equal("PONG", (await client.GetStringAsync("api/LePortal/Ping")).Trim('"'));
        Assert.False(string.IsNullOrEmpty(await client.GetStringAsync("api/Fibu/Version")));
        (await client.GetAsync("api/File/Initialize?tentant=" + WorkerHost.Tenant)).EnsureSuccessStatusCode();
        // The session now names the tenant, so the FiBu switch reads its settings.
        Assert.Equal("true", await (await client.PostAsync("api/Fibu/IsActive", null)).Content.ReadAsStringAsync());
    }
}
