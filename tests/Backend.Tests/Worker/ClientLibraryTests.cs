using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using Hangfire;
using Hangfire.Storage.SQLite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.CaldaVex.Elveria;
using Torrador.FileTransfer.Service.Api;
using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Client.Analysis;
using Torrador.FileTransfer.Service.Client.File;
using Torrador.FileTransfer.Service.Client.File.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Network.Analysis;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Worker;

/// <summary>
/// The hospital UI's client library (014) against the running Worker: the document
/// repository, the LE-portal repository, whose portal calls stay behind the licence gate, with
/// the inspection answer its client stores and the documents it adds and updates, and the analysis
/// repository.
/// The Worker's certificate is trusted for the test's user while it runs.
/// </summary>
[Collection("Worker")]
public sealed class ClientLibraryTests : IDisposable
{
    private readonly WorkerHost _worker;
    private readonly X509Certificate2 _certificate;
    private readonly ConfigManager _configManager;

    public ClientLibraryTests(WorkerHost worker)
    {
        _worker = worker;
        _certificate = X509CertificateLoader.LoadCertificate(X509CertificateLoader.LoadPkcs12FromFile(worker.Certificate, null).Export(X509ContentType.Cert));
        using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Add(_certificate);
        BaseRepository<FileClientManager, FileClient>.ServiceUrl = worker.Url;
        BaseRepository<LePortalClientManager, LePortalClient>.ServiceUrl = worker.Url;
        BaseRepository<AnalysisClientManager, AnalysisClient>.ServiceUrl = worker.Url;
        _configManager = ConfigManager.InitStatic(Path.Combine(worker.Folder, "IXROVO"));
        _configManager.ReadConfigFile();
    }

    [Fact]
    public async Task File_repository_adds_lists_and_reads_a_document()
    {
        var repository = new FileRepository(_configManager);
        var file = Path.Combine(_worker.Folder, "Brief.txt");
        File.WriteAllText(file, "Sehr geehrte Damen und Herren");

        var added = await repository.AddDocument(new Document { Name = "Brief.txt", FilePath = file, FolderId = 1, AttachedBy = 1, CaseIdHospital = WorkerHost.CaseIdHospital }, WorkerHost.CaseIdHospital);

        Assert.True(added.Success);
        var listed = Assert.Single(await repository.GetDocuments(WorkerHost.CaseIdHospital, true).ToListAsync(), d => d.Name == "Brief.txt");
        using var content = new StreamReader(await repository.GetFileContent(int.Parse(listed.DocumentId), true));
        Assert.Equal("Sehr geehrte Damen und Herren", content.ReadToEnd());
    }

    [Fact]
    public async Task Le_portal_repository_asks_the_worker_behind_the_licence_gate()
    {
        var repository = new LePortalRepository(_configManager);
        Assert.True(await repository.WaitForInitializeTask());

        Assert.False(repository.IsLePortalAvailable);
        Assert.Equal(100L * 1024 * 1024, await repository.GetMaxUploadSize(WorkerHost.CaseIdHospital));
        Assert.Equal((true, ProcessLockedState.DeadlineExceeded, new DateTime(2024, 4, 1)), await repository.IsProcessLocked(WorkerHost.ProcessId));

        // Behind the gate: the client manager the repository uses.
        var manager = new LePortalClientManager(new Uri(_worker.Url));
        await manager.Client.InitializeAsync(WorkerHost.Tenant);
        Assert.Equal(10485760, (await manager.GetMaxUploadSize(WorkerHost.CaseIdHospital)).MaxUploadSize);
    }

    [Fact]
    public async Task Le_portal_client_stores_an_inspection_answer_that_sets_the_examination_date()
    {
        using (var db = _worker.NewContext())
        {
            db.tEvraraLEProcess.Add(new tEvraraLEProcess { VorgangsId = "VBT-1", ObjectId = "O-2", KhFallNr = "24000777", VorgangsTyp = "LEP_VBT", VorgangsStatus = "ACTIV" });
            await db.SaveChangesAsync();
        }

        var manager = new LePortalClientManager(new Uri(_worker.Url));
        await manager.Client.InitializeAsync(WorkerHost.Tenant);
        var answer = new LeQuestionUpdateRequest(1) { VorgangsId = "VBT-1", Ablehnungsgrund = LeInspectionReasonOfRejection.Other, TerminZweiDat = new DateTime(2024, 8, 2), ErgebnisTerminZwei = true };

        Assert.True((await manager.InspectionProcessQuestionUpdate(answer)).Success);
        Assert.Equal(new DateTime(2024, 8, 2), Assert.Single(await manager.GetExaminationDate("24000777", default).ToListAsync()).DateTime);
    }

    [Fact]
    public async Task Le_portal_document_added_and_unlocked_is_uploaded_by_the_backends_job()
    {
        using (var db = _worker.NewContext())
        {
            db.tEvraraOptionen.Add(new tEvraraOptionen { OptionsKey = Constants.tEvraraOptionenOptionKeys.DocumentSettingsElveriaTransferDirectory, Value = Path.Combine(_worker.Folder, "transfer") });
            db.tEvraraLEProcess.Add(new tEvraraLEProcess
            {
                VorgangsId = "VG-1003", ExterneVorgangsNummer = "260100023-0003", VorgangsTyp = "LEP_ANFORDERUNG", KhFallNr = "F00003",
                LeIkNummer = WorkerHost.Ik, VorgangsStatus = "ACTIV", ObjectId = "VG-1003"
            });
            db.tEvraraLeKdlTypes.Add(new tEvraraLeKdlTypes { Id = 7, Document_title = "Befundbericht", Document_type = "BEFUND" });
            await db.SaveChangesAsync();
        }

        var file = Path.Combine(_worker.Folder, "Befund.pdf");
        File.WriteAllText(file, "%PDF-1.4 Befund");
        var document = new LeDocument { DocumentId = "LE-DOC-1", VorgangsId = "VG-1003", Name = "Befund.pdf", MimeType = "application/pdf", KdlTypeId = 7, FilePath = file, CaseIdHospital = "F00003" };

        Assert.Equal((true, "LE-DOC-1"), await new LePortalRepository(_configManager).AddDocument(document, 1, "F00003"));
        var manager = new LePortalClientManager(new Uri(_worker.Url));
        await manager.Client.InitializeAsync(WorkerHost.Tenant);
        Assert.True(await manager.UnlockDocuments(1, new[] { document }));
        using var storage = new SQLiteStorage(Path.Combine(_worker.Folder, "data", WorkerHost.Tenant + ".Hangfire.db"));
        new RecurringJobManager(storage).Trigger("UploadService_" + WorkerHost.Tenant);

        for (var wait = Stopwatch.StartNew(); wait.Elapsed < TimeSpan.FromSeconds(120); await Task.Delay(500))
        {
            using var db = _worker.NewContext();
            var uploaded = await (from d in db.tEvraraLEDocumentDescription
                                  join data in db.tEvraraLEDocumentData on d.documentId equals data.DocumentId
                                  where d.VorgangsId == "VG-1003" && d.DocumentName == "Befund.pdf" && data.LEPortalStatus == "UPLOADED"
                                  select data.DocumentId).FirstOrDefaultAsync();
            if (uploaded != null)
            {
                var portal = ElveriaClientHelper.CreateClient(_worker.PortalUrl + "/api", _worker.PortalUrl + "/auth/token", "kh-" + WorkerHost.Ik, "geheim-" + WorkerHost.Ik,
                    NullLogger.Instance, new Version(1, 0), useSystemProxy: false, customServiceId: Guid.NewGuid().ToString(), retry: 0);
                using var content = await portal.DocumentDownload(uploaded, null, "VG-1003");
                Assert.Equal("%PDF-1.4 Befund", await new StreamReader(content.Stream).ReadToEndAsync());
                return;
            }
        }

        Assert.Fail("The document was not uploaded:\n" + _worker.Output);
    }

    [Fact]
    public async Task Le_portal_repository_updates_a_stored_document_and_its_file()
    {
        var repository = new LePortalRepository(_configManager);
        var file = Path.Combine(_worker.Folder, "Stellungnahme.pdf");
        File.WriteAllText(file, "%PDF-1.4 Entwurf");
        var document = new LeDocument { DocumentId = "LE-DOC-2", VorgangsId = WorkerHost.ProcessId, Name = "Stellungnahme.pdf", Description = "Entwurf", FilePath = file, CaseIdHospital = WorkerHost.CaseIdHospital };
        Assert.True((await repository.AddDocument(document, 1, WorkerHost.CaseIdHospital)).added);

        File.WriteAllText(file, "%PDF-1.4 Endfassung");
        document.Description = "Endfassung";
        document.FilePath = file;

        Assert.True(await repository.UpdateDocument(document, WorkerHost.CaseIdHospital, false, true));
        using var db = _worker.NewContext();
        Assert.Equal("Endfassung", (await db.tEvraraLEDocumentDescription.SingleAsync(d => d.documentId == "LE-DOC-2")).DocumentDescription);
        Assert.Equal("%PDF-1.4 Endfassung", File.ReadAllText((await db.tEvraraLEDocumentData.SingleAsync(d => d.DocumentId == "LE-DOC-2")).DocumentPath));
    }

    [Fact]
    public async Task Analysis_repository_lists_the_tenants_entries_after_a_refresh()
    {
        using (var db = _worker.NewContext())
        {
            await db.Database.ExecuteSqlAsync($"""
                INSERT INTO vEvrara_Analyse (rn, CaseCount, ComplaintId, CorrectComplaintCount, CorrectComplaintCountHauptVerfahren, IsCanceled, IsInComplaint, IsInComplaintHauptverfahren, CaseIDHospital, DrgFinal)
                VALUES ({1}, {1}, {1}, {0}, {0}, {0}, {1}, {0}, {WorkerHost.CaseIdHospital}, {"F62C"})
                """);
        }

        var repository = new AnalysisRepository(_configManager);

        Assert.True(await repository.RefreshAnalysis());
        var entry = Assert.Single(await repository.GetAnalysis().ToListAsync());
        Assert.Equal((WorkerHost.Tenant, WorkerHost.CaseIdHospital, "F62C"), (entry.TenantName, entry.CaseIDHospital, entry.DrgFinal));
    }

    public void Dispose()
    {
        using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Remove(_certificate);
        _certificate.Dispose();
    }
}
