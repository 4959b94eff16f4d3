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

/// <summary>
/// W1: settings of another layout version stop the start with exit code 4 (the Worker asks for
/// the conversion).
/// </summary>
public class StartCheckTests
{
    [Fact]
    public async Task Settings_of_another_version_end_the_start_with_exit_code_4()
    {
        var worker = new WorkerHost();
        try
        {
            await worker.PrepareAsync();
            worker.WriteSettings(4);

            using var process = worker.Start();

            Assert.True(process.WaitForExit(TimeSpan.FromSeconds(60)), worker.Output);
            Assert.Equal(4, process.ExitCode);
        }
        finally
        {
            await worker.DisposeAsync();
        }
    }
}
