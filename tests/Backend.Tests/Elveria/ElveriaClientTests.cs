/*
 * Exercises ElveriaClient, built through ElveriaClientHelper, against the portal stub started on a
 * loopback port with the sample seed. xUnit creates a new instance for each test, so
 * InitializeAsync starts a fresh portal before every test and DisposeAsync stops it afterwards.
 * The Client helper builds a client for that portal's URL with a chosen API version and secret.
 * The tests cover token access, paging, the emit aggregate in two API versions, the document round
 * trip, checkout and check-in, a pure mapper call, and token renewal after a portal restart.
 */
using System.Text;
using Backend.Stubs.ElveriaServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Torrador.CaldaVex.Elveria.Lib;
using Torrador.CaldaVex.Elveria.Lib.Exceptions;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using ApiVersion = Torrador.CaldaVex.Elveria.Lib.ElveriaClientMiddleware.ElveriaVersion;

namespace Backend.Tests.Elveria;

/// <summary>
/// ElveriaClient, as the jobs build it through ElveriaClientHelper, against the stand-in portal
/// (stubs/ElveriaServer) started on a free loopback port with the sample seed.
/// </summary>
public sealed class ElveriaClientTests : IAsyncLifetime
{
    /// <summary>
    /// The seed is copied next to the test binaries, so the path is resolved from the base
    /// directory.
    /// </summary>
    private static readonly string Seed = Path.Combine(AppContext.BaseDirectory, "Elveria", "Data", "seed.sample.json");

    /// <summary>
    /// Both fields are set in InitializeAsync; the token test replaces _portal with a restarted
    /// one.
    /// </summary>
    private WebApplication _portal;
    private string _url;

    public async Task InitializeAsync()
    {
        // Port 0 lets the operating system choose a free port.
        _portal = PortalServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--seed", Seed });
        await _portal.StartAsync();
        // Read after start, so the URL carries the port that was actually bound.
        _url = _portal.Urls.First();
    }

    public async Task DisposeAsync() => await _portal.DisposeAsync();

    /// <summary>
    /// Defaults to API V9 and the seeded secret. Each call creates a new client with its own
    /// service id and zero retries.
    /// </summary>
    private ElveriaClient Client(ApiVersion version = ApiVersion.V9, string secret = "geheim-260100023") =>
        ElveriaClientHelper.CreateClient(_url + "/api", _url + "/auth/token", "kh-260100023", secret,
            NullLogger.Instance, new System.Version(1, 0), useSystemProxy: false,
            customServiceId: Guid.NewGuid().ToString(), retry: 0, elveriaVersion: version);

    [Fact]
    public async Task Token_gives_access_and_a_wrong_secret_is_refused()
    {
        var client = Client();
        Assert.Equal("9.2.0", await client.SystemVersion());
        Assert.Equal(SystemHealthResponseStatus.SUCCESS, (await client.SystemCheckHealth()).ResponseStatus);

        // A refused token surfaces as a middleware exception that wraps the API exception carrying
        // the HTTP status.
        var refused = await Assert.ThrowsAsync<ElveriaClientMiddlewareException>(() => Client(secret: "falsch").SystemVersion());
        Assert.Equal(401, Assert.IsType<ElveriaApiException>(refused.InnerException).StatusCode);
    }

    [Fact]
    public async Task Process_search_pages_through_the_cases_of_a_type()
    {
        var client = Client();
        // Limit 1 puts one case on each page, so offset 1 returns the second case.
        var query = new ProcessSearchQuery { VorgangsTyp = VorgangsTyp.LepEmit, Limit = 1 };

        var first = await client.ProcessSearch(query);
        query.Offset = 1;
        var second = await client.ProcessSearch(query);

        // FilteredDataMaxCount is the number of matching cases, not the size of the page.
        Assert.Equal(2, first.PageInformation.FilteredDataMaxCount);
        Assert.Equal(new[] { "VG-1001", "VG-1004" },
            first.VorgangsListe.Concat(second.VorgangsListe).Select(p => p.VorgangsId));
    }

    /// <summary>
    /// Runs the same assertions against the V7 and V9 API versions.
    /// </summary>
    [Theory]
    [InlineData(ApiVersion.V7)]
    [InlineData(ApiVersion.V9)]
    public async Task Emit_aggregate_holds_the_case_and_its_parts(ApiVersion version)
    {
        var client = Client(version);

        var aggregate = await client.ProcessAggregateEmitGet("VG-1001", "260100023-0001");

        Assert.Equal("VG-1001", aggregate.LeistungserbringerProcessData.VorgangsId);
        Assert.Equal("1", aggregate.EmitData.PruefungOrt);
        Assert.Equal("Schmidt", aggregate.GutachterData.GutachterListe.Single().Name);
        // Case VG-1002 with no external number is refused.
        await Assert.ThrowsAsync<ElveriaClientMiddlewareException>(() => client.ProcessAggregateEmitGet("VG-1002", null));
    }

    [Fact]
    public async Task Uploaded_document_is_downloaded_and_deleted()
    {
        var client = Client();
        var content = Encoding.UTF8.GetBytes("Stellungnahme des Krankenhauses");

        var uploaded = await client.DocumentUpload("Stellungnahme", "STELLUNGNAHME", "Stellungnahme", "260100023-0001",
            null, 1, new List<string>(), new FileParameter(new MemoryStream(content), "stellungnahme.txt", "text/plain"), "VG-1001");
        using (var download = await client.DocumentDownload(uploaded.Id, null, "VG-1001"))
        using (var read = new MemoryStream())
        {
            await download.Stream.CopyToAsync(read);
            Assert.Equal(content, read.ToArray());
        }

        // Delete returns null on success; after it, downloading the same id yields 404.
        Assert.Null(await client.DocumentDelete(uploaded.Id, null, "VG-1001"));
        var gone = await Assert.ThrowsAsync<ElveriaClientMiddlewareException>(() => client.DocumentDownload(uploaded.Id, null, "VG-1001"));
        Assert.Equal(404, Assert.IsType<ElveriaApiException>(gone.InnerException).StatusCode);
    }

    [Fact]
    public async Task Checked_out_case_takes_the_answer_and_is_checked_in()
    {
        var client = Client();

        // Checkout, answer update and check-in are done in this order on one case.
        var checkedOut = await client.ProcessCheckout("260100023-0002", "VG-1002");
        var answer = await client.ProcessAntwortUpdate(new AntwortUpdateRequest
        {
            Id = "AW-1", VorgangsId = "VG-1002", ErgebnisTerminEins = true, Ablehnungsgrund = "01"
        });
        var checkedIn = await client.ProcessCheckin(new ProcessCheckInRequest
        {
            ExterneVorgangsNummer = "260100023-0002", VorgangsId = "VG-1002"
        });

        Assert.Equal("CHECKOUT", checkedOut.BearbeitungsStatus);
        Assert.True(answer.ErgebnisTerminEins);
        // The rejection reason "01" that was sent comes back empty.
        Assert.Empty(answer.Ablehnungsgrund);
        Assert.Equal("OFFEN", checkedIn.BearbeitungsStatus);
        // Checking in a case that is already checked in is refused.
        await Assert.ThrowsAsync<ElveriaClientMiddlewareException>(() => client.ProcessCheckin(new ProcessCheckInRequest
        {
            ExterneVorgangsNummer = "260100023-0002", VorgangsId = "VG-1002"
        }));
    }

    [Fact]
    public void Process_update_without_variable_data_keeps_postal_code_and_city()
    {
        // Calls the v9 mapper directly; no portal is involved.
        var request = Torrador.CaldaVex.Elveria.Lib.API.v9.Mapper.ElveriaApiMapper.Map(new StrpruefungProcessUpdateRequest
        {
            LeistungserbringerProcessUpdateData = new LeistungserbringerProcessUpdateRequest { Plz = "10115", Ort = "Berlin" }
        });

        Assert.Equal(("10115", "Berlin"), (request.LeistungserbringerProcessUpdateData.Plz, request.LeistungserbringerProcessUpdateData.Ort));
    }

    [Fact]
    public async Task Token_the_portal_no_longer_knows_is_refreshed_once()
    {
        var client = Client();
        Assert.Equal("9.2.0", await client.SystemVersion());

        // A restarted portal has forgotten every token it issued.
        await _portal.DisposeAsync();
        // Restarts on the same URL so the existing client reaches the new portal, which holds none
        // of the tokens issued before.
        _portal = PortalServer.Build(new[] { "--urls", _url, "--seed", Seed });
        await _portal.StartAsync();

        // Succeeds only if the client obtains a new token after the old one is rejected.
        Assert.Equal("9.2.0", await client.SystemVersion());
    }
}
