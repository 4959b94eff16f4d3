using Backend.Stubs.ElveriaServer;
using Microsoft.AspNetCore.Builder;

namespace Backend.Tests.Common;

/// <summary>
/// The stand-in portal (stubs/ElveriaServer) with the sample seed on a free loopback port, one per
/// test class: the jobs cache their portal clients by client and service id, so the address must
/// stay the same for the tests of a class.
/// </summary>
public sealed class StandInPortal : IAsyncLifetime
{
    private static readonly string Seed = Path.Combine(AppContext.BaseDirectory, "Elveria", "Data", "seed.sample.json");

    private WebApplication _portal;

    public string Url { get; private set; }

    public async Task InitializeAsync()
    {
        _portal = PortalServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--seed", Seed });
        await _portal.StartAsync();
        Url = _portal.Urls.First();
    }

    public async Task DisposeAsync() => await _portal.DisposeAsync();
}
