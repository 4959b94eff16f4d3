using System.Security.Cryptography.X509Certificates;
using Torrador.FileTransfer.Service.Api;
using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Client.File;
using Torrador.FileTransfer.Service.Client.File.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Worker;

/// <summary>
/// L1: the hospital UI's client library (014) against the running Worker: the document
/// repository, and the LE-portal repository, whose portal calls stay behind the licence gate, with
/// the inspection answer its client stores.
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

    public void Dispose()
    {
        using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Remove(_certificate);
        _certificate.Dispose();
    }
}
