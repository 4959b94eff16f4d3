/*
 * Import() drives the LE-portal stages by hand against the portal of the class fixture. It builds
 * the managers on a scoped tenant database factory and links request to process, process to three
 * metadata pipelines and each of those to download. It then posts one search query and awaits
 * completion stage by stage in link order. The tests check the tenant tables and the document
 * folder after one run and after two runs on the same database. They also show the health gate
 * refusing a wrong client secret.
 */
using Backend.Tests.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Dataflow;
using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Common;

/// <summary>
/// The LE-portal import as the Backend's LePortalProcessor runs it (health gate, managers, request,
/// process, metadata and download stages), against the stand-in portal with the sample seed and a
/// tenant database made by the database updater stand-in.
/// </summary>
public sealed class LePortalDataflowTests : IClassFixture<StandInPortal>, IDisposable
{
    /// <summary>
    /// Created per test instance and disposed in Dispose, so every test starts on an empty tenant
    /// database.
    /// </summary>
    private readonly TestTenant _tenant = new();
    private readonly WorkerConfiguration _configuration;

    public LePortalDataflowTests(StandInPortal portal)
    {
        var url = portal.Url;
        // The single tenant entry matches the client in the sample seed. The client secret is
        // changed later in the health gate test only, because xUnit builds this configuration
        // again for each test.
        _configuration = new WorkerConfiguration
        {
            ElveriaUrl = url + "/api", ElveriaAuthUrl = url + "/auth/token", ElveriaVersion = "v9",
            TempDirectory = Path.Combine(_tenant.Folder, "temp"), RetryCount = 0,
            Tenants =
            {
                new GlobalTenantConfig
                {
                    Name = TestTenant.Name,
                    Tenants = { new TenantConfig { Ik = "260100023", ElveriaClientId = "kh-260100023", ElveriaClientSecret = "geheim-260100023" } }
                }
            }
        };
        // The transfer folder goes into the options table so the import can find where to put
        // downloaded documents.
        using var db = _tenant.NewContext();
        db.tEvraraOptionen.Add(new tEvraraOptionen
        {
            OptionsKey = Constants.tEvraraOptionenOptionKeys.DocumentSettingsElveriaTransferDirectory, Value = Path.Combine(_tenant.Folder, "transfer")
        });
        db.SaveChanges();
    }

    public void Dispose() => _tenant.Dispose();

    [Fact]
    public async Task Dataflow_imports_the_cases_their_details_and_documents()
    {
        // The gate is checked with the configured client first; the import only runs if it passes.
        Assert.True(await LePortalHelper.IsCaldaVexServiceAvailable(TestTenant.Name, _configuration, NullLogger.Instance, new Version(1, 0), "LePortalProcessor"));

        var (documentFolder, downloaded) = await Import();

        using var db = _tenant.NewContext();
        var processes = await db.tEvraraLEProcess.OrderBy(p => p.VorgangsId).ToListAsync();
        Assert.Equal(new[] { "VG-1001", "VG-1002", "VG-1003", "VG-1004" }, processes.Select(p => p.VorgangsId));
        // Each process row carries the portal version returned by elveriaManager.SystemVersion,
        // which Import hands to the db manager.
        Assert.All(processes, p => Assert.Equal("9.2.0", p.LeSystemVersion));
        Assert.Equal("Verweildauer", (await db.tEvraraLeEmit.SingleAsync(e => e.VorgangsId == "VG-1001")).Sachverhalt);
        Assert.Equal("War die Verweildauer notwendig?", (await db.tEvraraLeQuestion.SingleAsync(q => q.VorgangsId == "VG-1001")).FrageText);
        Assert.Single(db.tEvraraLeInspectionCase.Where(c => c.VorgangsId == "VG-1002"));

        var document = await db.tEvraraLEDocumentData.SingleAsync();
        // Only the document of VG-1001 is in the seed, so exactly one data row is written, with
        // the portal's id and status "DOWNLOADED".
        Assert.Equal(("DOC-1", "DOWNLOADED"), (document.DocumentId, document.LEPortalStatus));
        Assert.StartsWith(documentFolder, document.DocumentPath);
        Assert.Equal("%PDF-1.4 Anforderung der Kasse", File.ReadAllText(document.DocumentPath));
        Assert.Equal("VG-1001", (await db.tEvraraLEDocumentDescription.SingleAsync()).VorgangsId);
        // The count comes from fileManager.DownloadedDocuments after Cleanup.
        Assert.Equal(1, downloaded);
    }

    [Fact]
    public async Task A_second_import_updates_the_rows_and_downloads_nothing_again()
    {
        await Import();
        // The second run uses the same tenant database, but Import() builds new managers and a new
        // id set.
        var (_, downloaded) = await Import();

        using var db = _tenant.NewContext();
        // Downloaded is 0 and every count matches the first run, so a repeat import updates
        // existing rows in place and skips documents already on disk.
        Assert.Equal(0, downloaded);
        Assert.Equal(4, await db.tEvraraLEProcess.CountAsync());
        Assert.Equal(1, await db.tEvraraLeEmit.CountAsync(e => e.VorgangsId == "VG-1001"));
        Assert.Equal(1, await db.tEvraraLeQuestion.CountAsync());
        Assert.Equal(1, await db.tEvraraLEDocumentData.CountAsync());
    }

    [Fact]
    public async Task The_health_gate_refuses_a_tenant_the_portal_does_not_accept()
    {
        // Only this test instance's configuration is changed, so other tests still use the seed
        // secret.
        _configuration.Tenants[0].Tenants[0].ElveriaClientSecret = "falsch";

        Assert.False(await LePortalHelper.IsCaldaVexServiceAvailable(TestTenant.Name, _configuration, NullLogger.Instance, new Version(1, 0), "Gate"));
    }

    /// <summary>
    /// One run of the import, the stages built, linked and completed in the order of
    /// LePortalProcessor (ValidateConfiguration, BuildTaskPipeline, CompletionPipelines).
    /// </summary>
    private async Task<(string DocumentFolder, int Downloaded)> Import()
    {
        var logger = NullLogger.Instance;
        // A new provider per call, disposed at the end of Import, so two calls share only the
        // database.
        await using var services = _tenant.Services();
        using var scope = services.CreateScope();
        var factory = scope.ServiceProvider.GetRequiredService<MdmScopedDatabaseFactory>();
        // The tenant must be set on the scoped factory before any manager below opens a context
        // through it.
        factory.SetCurrentTenant(TestTenant.Name);
        var elveriaManager = new LePortalDataflowElveriaManager(ElveriaUtils.CreateElveriaClient(_configuration, _configuration.Tenants[0].Tenants[0], logger,
            new Version(1, 0), "LePortalProcessManager_" + TestTenant.Name), logger, null);
        // The portal version is fetched once here and handed to the db manager before any stage
        // runs.
        var dbManager = new LePortalDataflowDbManager(factory, await elveriaManager.SystemVersion(CancellationToken.None), logger, null);
        var documentFolder = await dbManager.GetDocumentFolder(new CancellationTokenSource());
        // Portal responses are kept under the temp directory's Responses folder, one subfolder per
        // tenant.
        var fileManager = new LePortalDataflowFileManager(documentFolder, Path.Combine(_configuration.TempDirectory, "Responses", TestTenant.Name),
            dbManager, null, logger);

        var ids = new HashSet<string>();
        // The filter passes a process only if it is not null and HashSet.Add returns true. A
        // VorgangsId seen on an earlier page is therefore dropped, and only the first occurrence
        // goes on.
        var requestPl = new LePortalRequestManager(_configuration, TestTenant.Name, elveriaManager.DoProcessSearch,
            (p, _) => Task.FromResult(p != null && ids.Add(p.VorgangsId)), CancellationToken.None, logger, null);
        var processPl = new LePortalProcessManager(_configuration, TestTenant.Name, fileManager, elveriaManager.AggregateGet, CancellationToken.None, logger, null);
        // Stages are linked before anything is posted so no output is produced before its receiver
        // exists.
        requestPl.LinkTo(processPl);
        var cts = new CancellationTokenSource();
        // One token source is shared by the metadata and download stages.
        var metadataPipelines = new List<DataflowManager<LeProcessInfoDtf, LeProcessInfoDtf>>
        {
            new LePortalMetadataManager<AnforderungProcessGetResponse>(dbManager, _configuration, TestTenant.Name, dbManager.HandleProcessResponse, cts, logger, null),
            new LePortalMetadataManager<EmitProcessGetResponse>(dbManager, _configuration, TestTenant.Name, dbManager.HandleProcessResponse, cts, logger, null),
            new LePortalMetadataManager<VbtProcessGetResponse>(dbManager, _configuration, TestTenant.Name, dbManager.HandleProcessResponse, cts, logger, null)
        };
        var downloadPl = new LePortalDownloadManager(_configuration, TestTenant.Name, dbManager, elveriaManager, fileManager, cts, logger, null);
        // The download stage is initialized before the metadata stages are linked to it.
        downloadPl.Initialize();
        foreach (var metadataPl in metadataPipelines)
        {
            processPl.LinkTo(metadataPl);
            metadataPl.LinkTo(downloadPl);
        }

        // The file manager is initialized before the query is posted, since the process and
        // download stages write through it.
        await fileManager.Initialize(null);

        // Limit 3 of 4 cases: the request stage pages.
        requestPl.Post(new ProcessSearchQuery { IkNummer = "260100023", Limit = 3 });
        // Completion is awaited in link order, and every metadata pipeline is awaited before
        // download. A stage is then only awaited once everything feeding it has finished.
        await requestPl.Completion();
        await processPl.Completion();
        await Task.WhenAll(metadataPipelines.Select(p => p.Completion()));
        await downloadPl.Completion();
        // Cleanup runs after the download stage has completed, and the download count is read
        // after it.
        await fileManager.Cleanup(null);
        return (documentFolder, fileManager.DownloadedDocuments);
    }
}
