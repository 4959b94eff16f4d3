/*
 * Before each test, the portal server starts on a free loopback port with the sample seed plus a
 * client entry under a new id. A JobTenant is built against it, and the tenant's transfer folder
 * is stored as an option row. Each test then gets a job from JobTenant.Job<T>() and runs one entry
 * point directly. It checks the results in the tenant database, the transfer folder, the Hangfire
 * storage, the portal or the licence state. DisposeAsync shuts the portal down before it disposes
 * the job tenant.
 */
using Backend.Stubs.ElveriaServer;
using Backend.Tests.Database;
using Hangfire;
using Hangfire.Common;
using Hangfire.Server;
using Hangfire.Storage;
using Hangfire.Storage.SQLite;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Torrador.FileTransfer.Service.Backend.Processor;
using Torrador.FileTransfer.Service.Backend.Processor.LePortal;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.FileModels;
using Torrador.FileTransfer.Service.Common.Licensing;
using Torrador.IXROVO.Database.Tables;
using Microsoft.Extensions.Logging.Abstractions;
using System.Text.Json.Nodes;

namespace Backend.Tests.BackendJobs;

/// <summary>
/// The LE-portal import, the LE document upload and the licence refresh as the Backend's jobs run
/// them, against the stand-in portal with the sample seed. Each test is a portal client of its own:
/// the jobs keep their portal clients per client id for the whole process.
/// </summary>
public sealed class TenantJobsTests : IAsyncLifetime
{
    private static readonly string Seed = Path.Combine(AppContext.BaseDirectory, "Elveria", "Data", "seed.sample.json");

    /// <summary>
    /// xUnit builds a new instance for every test, so this id, "kh-" followed by a new GUID,
    /// differs in every test and is also the portal's client id.
    /// </summary>
    private readonly string _clientId = "kh-" + Guid.NewGuid();
    private WebApplication _portal = null!;
    private JobTenant _jobs = null!;
    private string _transfer = null!;

    public async Task InitializeAsync()
    {
        var seed = JsonNode.Parse(await File.ReadAllTextAsync(Seed))!;
        // The sample seed is extended with a client under this test's id, so the portal accepts
        // the JobTenant's client id. The file on disk is left as it is.
        seed["clients"]!.AsArray().Add(new JsonObject { ["clientId"] = _clientId, ["clientSecret"] = "geheim-260100023" });
        var seedFile = Path.Combine(Path.GetTempPath(), _clientId + ".json");
        await File.WriteAllTextAsync(seedFile, seed.ToJsonString());
        // Port 0 lets the operating system pick a free port. The bound address can only be read
        // from _portal.Urls after StartAsync.
        _portal = PortalServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--seed", seedFile });
        await _portal.StartAsync();
        File.Delete(seedFile);
        _jobs = new JobTenant(_portal.Urls.First(), _clientId);
        _transfer = Path.Combine(_jobs.Tenant.Folder, "transfer");
        using var db = _jobs.Tenant.NewContext();
        // The option row tells the jobs where the transfer folder is. The import test expects
        // downloaded documents under its Documents subfolder, and the upload test puts its queued
        // file directly in it.
        db.tEvraraOptionen.Add(new tEvraraOptionen { OptionsKey = Constants.tEvraraOptionenOptionKeys.DocumentSettingsElveriaTransferDirectory, Value = _transfer });
        await db.SaveChangesAsync();
    }

    public async Task DisposeAsync()
    {
        await _portal.DisposeAsync();
        _jobs.Dispose();
    }

    [Fact]
    public async Task One_time_LePortal_import_fills_the_tenant_tables_and_document_folder_and_removes_its_job()
    {
        // Register takes no storage argument, so the SQLite storage is made JobStorage.Current
        // first. The final assertion then looks for the recurring job in the storage the
        // registration used.
        var storage = new SQLiteStorage(Path.Combine(_jobs.Tenant.Folder, "hangfire.db"));
        JobStorage.Current = storage;
        var requests = new List<LePortalSearchRequest> { new() { VorgangsTyp = "", UpdateVon = "LastRun" } };
        var jobId = LePortalProcessor.Register("* * * * *", TestTenant.Name, JobTenant.Ik, "Einmalig", "LePortalEinmalig", "Tenant1_Einmalig",
            requests, "default", isOneTimeExecution: true);
        using var connection = storage.GetConnection();
        // A perform context over the same storage and connection, in the shape Hangfire passes to
        // a job it runs, with a job id set by hand.
        var context = new PerformContext(storage, connection, new BackgroundJob("42", null, DateTime.UtcNow), new JobCancellationToken(false));

        // The trailing true repeats the one-time flag given to Register.
        await _jobs.Job<LePortalProcessor>().Execute(context, "LePortalProcessor", "Tenant1_Einmalig", JobTenant.Ik, "Einmalig", "LePortalEinmalig",
            TestTenant.Name, requests, true, CancellationToken.None);

        using var db = _jobs.Tenant.NewContext();
        // The import writes all four processes of the sample seed. They are ordered by VorgangsId
        // so the comparison does not depend on insert order.
        Assert.Equal(new[] { "VG-1001", "VG-1002", "VG-1003", "VG-1004" }, await db.tEvraraLEProcess.OrderBy(p => p.VorgangsId).Select(p => p.VorgangsId).ToListAsync());
        Assert.Equal("Verweildauer", (await db.tEvraraLeEmit.SingleAsync(e => e.VorgangsId == "VG-1001")).Sachverhalt);
        var document = await db.tEvraraLEDocumentData.SingleAsync();
        // The document row points at a file on disk whose content is the document served by the
        // portal.
        Assert.Equal("%PDF-1.4 Anforderung der Kasse", await File.ReadAllTextAsync(document.DocumentPath));
        Assert.StartsWith(Path.Combine(_transfer, "Documents"), document.DocumentPath);
        // A program state row under the name passed to Register and Execute is recorded for the
        // run.
        Assert.Contains(db.tEvraraProgramState, s => s.PropertieName == "LePortalEinmalig");
        // The job was registered with isOneTimeExecution, so a run removes its recurring entry
        // from storage.
        Assert.DoesNotContain(connection.GetRecurringJobs(), j => j.Id == jobId);
    }

    [Fact]
    public async Task Upload_job_sends_a_queued_document_to_the_portal()
    {
        var file = Path.Combine(_transfer, "local-1-vg-1003.hlicdoc");
        Directory.CreateDirectory(_transfer);
        await File.WriteAllTextAsync(file, "%PDF-1.4 Befund");
        using (var db = _jobs.Tenant.NewContext())
        {
            db.tEvraraLEProcess.Add(new tEvraraLEProcess
            {
                VorgangsId = "VG-1003", ExterneVorgangsNummer = "260100023-0003", VorgangsTyp = "LEP_ANFORDERUNG", KhFallNr = "F00003",
                LeIkNummer = JobTenant.Ik, VorgangsStatus = "ACTIV", ObjectId = "VG-1003"
            });
            // KdlTypeId 7 links the description below to this document type.
            db.tEvraraLeKdlTypes.Add(new tEvraraLeKdlTypes { Id = 7, Document_title = "Befundbericht", Document_type = "BEFUND" });
            db.tEvraraLEDocumentDescription.Add(new tEvraraLEDocumentDescription
            {
                documentId = "LOCAL-1", VorgangsId = "VG-1003", KdlTypeId = 7, DocumentName = "befund.pdf", OriginalFileName = "befund.pdf",
                OriginalFileExtension = ".pdf", MimeType = "application/pdf", DocumentDescription = "Befund"
            });
            // Status "UPLOADING" marks the document as queued; after a successful run it becomes
            // "UPLOADED".
            db.tEvraraLEDocumentData.Add(new tEvraraLEDocumentData { DocumentId = "LOCAL-1", DocumentPath = file, LEPortalStatus = "UPLOADING" });
            await db.SaveChangesAsync();
        }

        // UploadDocuments is called with a null context, so the upload must not depend on one.
        await _jobs.Job<TenantProcessor>().UploadDocuments(null!, TestTenant.Name, CancellationToken.None);

        using var check = _jobs.Tenant.NewContext();
        var data = await check.tEvraraLEDocumentData.SingleAsync();
        Assert.Equal("UPLOADED", data.LEPortalStatus);
        var url = _portal.Urls.First();
        // A separate client with a new service id and no retries, so the check does not go through
        // any client the jobs have cached.
        var client = ElveriaClientHelper.CreateClient(url + "/api", url + "/auth/token", _clientId, "geheim-260100023", NullLogger.Instance,
            new Version(1, 0), useSystemProxy: false, customServiceId: Guid.NewGuid().ToString(), retry: 0);
        // data.DocumentId is read after the upload. It is the id the portal stores the document
        // under, so the download is by that id.
        using var uploaded = await client.DocumentDownload(data.DocumentId, null, "VG-1003");
        Assert.Equal("%PDF-1.4 Befund", await new StreamReader(uploaded.Stream).ReadToEndAsync());
    }

    [Fact]
    public async Task Licence_refresh_is_refused()
    {
        var service = _jobs.Job<MdmCampusLicenseService>();

        // Any exception counts as a refusal; the test does not fix the exception type.
        await Assert.ThrowsAnyAsync<Exception>(() => service.UpdateLicenseInformationFromCampusManager(null));

        Assert.Empty(service.LicenseData);
        // A refused refresh must leave no licence data in memory and no license.dat under the temp
        // directory's Campus folder.
        Assert.False(File.Exists(Path.Combine(_jobs.Configuration.TempDirectory, "Campus", "license.dat")));
    }
}
