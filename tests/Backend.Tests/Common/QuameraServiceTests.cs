/*
 * Starts the QUAMERA server app on a free loopback port with a seed holding one user, two cases
 * and one document. A compressed document of the second case is queued for upload in the tenant
 * database, and QuameraService runs once. A separate QuameraManager then confirms the server lists
 * one file for that case. The database must show the upload row done and a download row for the
 * offered document. That row's stored file must decompress to the expected text.
 */
using Backend.Stubs.QuameraServer;
using Backend.Tests.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.FileTransfer.Service.Common.ScopedServices;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Database.Tables;
using Torrador.QUAMERA.Lib;

namespace Backend.Tests.Common;

public class QuameraServiceTests
{
    [Fact]
    public async Task QueuedDocumentIsUploadedAndOfferedOneDownloaded()
    {
        using var tenant = new TestTenant();
        string seed = Path.Combine(tenant.Folder, "seed.json");
        // The seeded user's credentials match QUAMERAConfig below. Case 24000999 with patient
        // 1000777 is the one the queued upload targets.
        File.WriteAllText(seed, """
            {"Users":[{"Username":"evrara","Password":"secret"}],
             "Cases":[{"AUFN_NR":"24000123","PAT_NR":"1000456"},{"AUFN_NR":"24000999","PAT_NR":"1000777"}],
             "Documents":[{"NLFD":"1","FileName":"Arztbrief.pdf","ContentType":"application/pdf","DOKID":"A-1","PAT_NR":"1000456",
               "AUFN_NR":"24000123","ABT":"INN","DOKERDATUM":"2024-03-11T10:00:00","Content":"JVBERi0xLjQgQXJ6dGJyaWVm"}]}
            """);
        await using var server = QuameraServerApp.Build(["--urls", "http://127.0.0.1:0", "--seed", seed]);
        await server.StartAsync();
        string url = server.Urls.First();

        // A document of case 24000999, stored compressed as the Worker keeps documents, queued for upload.
        string storage = Path.Combine(tenant.Folder, "storage");
        Directory.CreateDirectory(storage);
        string plain = Path.Combine(storage, "Befund.pdf");
        File.WriteAllBytes(plain, "%PDF-1.4 Befund"u8.ToArray());
        // CompressFile returns the path of the archive, which becomes the document's DocumentPath
        // with IsCompressed set.
        string stored = FileHelper.CompressFile(plain, "24000999", Path.Combine(storage, "Befund.zip"));
        using (var db = tenant.NewContext())
        {
            // User 6 is referenced as creator, modifier and attacher of the seeded rows.
            db.tEvraraUser.Add(new tEvraraUser { UserID = 6, LogIn = "quamera", FullName = "QUAMERA" });
            // A complaint exists only for case 24000123, the case of the document the server
            // offers.
            db.tEvraraComplaint.Add(new tEvraraComplaint { CaseIDsHospital = "24000123", CreatedBy = 6, ModifiedBy = 6 });
            // Direction "upload" with Status "queue" marks the row for upload; after the run it
            // must read "done".
            db.tEvraraQUAMERATransfer.Add(new tEvraraQUAMERATransfer
            {
                Direction = "upload", Status = "queue", PAT_NR = "1000777", AUFN_NR = "24000999", ABT = "CHI", DNUMMER = "D2",
                DOCUMENTCREATOR = "tester", DOCUMENTCREATIONDATE = new DateTime(2024, 3, 12), PATIENTARCHIV = true,
                tEvraraDocument = new tEvraraDocument { Name = "Befund.pdf", DocumentPath = stored, AttachedBy = 6, IsCompressed = true },
            });
            await db.SaveChangesAsync();
        }

        var configuration = new WorkerConfiguration
        {
            TempDirectory = Path.Combine(tenant.Folder, "temp"),
            Tenants = [new GlobalTenantConfig { Name = TestTenant.Name, Tenants = [new TenantConfig { QUAMERAConfig = new QUAMERAConfig { Url = url, Username = "evrara", Password = "secret", StoragePath = storage } }] }],
        };
        // The per-tenant Downloaded folder under the temp directory is created before the run.
        Directory.CreateDirectory(Path.Combine(configuration.TempDirectory, "Downloaded", TestTenant.Name));
        await using (var services = tenant.Services())
        using (var service = new QuameraService(services, configuration, NullLogger.Instance, TestTenant.Name))
        {
            await service.Execute(null, configuration, tenant.ConnectionString, TestTenant.Name, NullLogger.Instance, CancellationToken.None);
        }

        var manager = new QuameraManager(url, "evrara", "secret");
        Assert.True(await manager.AuthenticateAsync());
        // Assert.Single with a predicate requires exactly one listed file for case 24000999 and
        // returns it.
        var uploaded = Assert.Single(await manager.DownloadFiles(), row => row.AUFN_NR == "24000999");
        Assert.Equal("1000777", uploaded.PAT_NR);
        using var check = tenant.NewContext();
        Assert.Equal("done", (await check.tEvraraQUAMERATransfer.SingleAsync(t => t.Direction == "upload")).Status);
        var downloaded = await check.tEvraraQUAMERATransfer.Include(t => t.tEvraraDocument).SingleAsync(t => t.Direction == "download");
        Assert.Equal(("1", "1000456", "done", "Arztbrief.pdf"), (downloaded.NLFD, downloaded.PAT_NR, downloaded.Status, downloaded.tEvraraDocument.Name));
        // DecompressFiles yields streams asynchronously; only the first one is read.
        var content = await FileHelper.DecompressFiles(downloaded.tEvraraDocument.DocumentPath, "1", NullLogger.Instance, configuration.TempDirectory).FirstAsync();
        Assert.Equal("%PDF-1.4 Arztbrief", new StreamReader(content).ReadToEnd());

        // The server is stopped explicitly before await using disposes it.
        await server.StopAsync();
    }
}
