/*
 * Starts the QUAMERA stub server on a free loopback port with a seed containing one user and one
 * case, then uses QuameraManager against it. A wrong password fails authentication and the right
 * one succeeds. An uploaded PDF then appears as one row in the view, matched to the seeded case,
 * and downloading it by its NLFD returns the same bytes and file name.
 */
using Backend.Stubs.QuameraServer;
using Torrador.QUAMERA.Lib;

namespace Backend.Tests.Quamera;

public class QuameraManagerTests
{
    [Fact]
    public async Task UploadedDocumentIsOfferedInTheViewAndDownloaded()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string seed = Path.Combine(folder, "seed.json");
        File.WriteAllText(seed, """{"Users":[{"Username":"evrara","Password":"secret"}],"Cases":[{"AUFN_NR":"24000123","PAT_NR":"1000456","ADATUM":"2024-03-04T08:00:00"}]}""");
        await using var server = QuameraServerApp.Build(["--urls", "http://127.0.0.1:0", "--seed", seed]);
        await server.StartAsync();
        string url = server.Urls.First();

        // A manager with the wrong password is refused.
        Assert.False(await new QuameraManager(url, "evrara", "wrong").AuthenticateAsync());
        var manager = new QuameraManager(url, "evrara", "secret");
        Assert.True(await manager.AuthenticateAsync());
        byte[] pdf = "%PDF-1.4 Befund"u8.ToArray();
        // The document id 17 reappears as DOKID "17" in the view row.
        Assert.True(await manager.UploadDocument(17, "Befund.pdf", new MemoryStream(pdf), new DateTime(2024, 3, 11, 10, 0, 0), "1000456", "24000123", "INN", "D1", "tester", true, false, CancellationToken.None));

        var row = Assert.Single(await manager.DownloadFiles());
        // AUFN_NR, PAT_NR and ADATUM come from the seeded case.
        Assert.Equal(("24000123", "1000456", "17", "2024-03-04T08:00:00"), (row.AUFN_NR, row.PAT_NR, row.DOKID, row.ADATUM));
        // Downloads by the row's NLFD, not by the document id.
        var (stream, fileName) = await manager.DownloadDocument(row.NLFD);
        Assert.Equal("Befund.pdf", fileName);
        Assert.Equal(pdf, stream.ToArray());

        await server.StopAsync();
        Directory.Delete(folder, true);
    }
}
