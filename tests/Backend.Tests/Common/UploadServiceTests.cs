using Backend.Stubs.ElveriaServer;
using Backend.Tests.Database;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.CaldaVex.Elveria;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.ScopedServices;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Common;

/// <summary>
/// UploadService as the Worker registers it, sending a queued LE document of a tenant database to
/// the stand-in portal.
/// </summary>
public sealed class UploadServiceTests : IAsyncLifetime
{
    private static readonly string Seed = Path.Combine(AppContext.BaseDirectory, "Elveria", "Data", "seed.sample.json");

    private readonly TestTenant _tenant = new();
    private WebApplication _portal;
    private string _url;

    public async Task InitializeAsync()
    {
        _portal = PortalServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--seed", Seed });
        await _portal.StartAsync();
        _url = _portal.Urls.First();
    }

    public async Task DisposeAsync()
    {
        await _portal.DisposeAsync();
        _tenant.Dispose();
    }

    [Fact]
    public async Task A_queued_document_is_uploaded_and_recorded()
    {
        var transfer = Path.Combine(_tenant.Folder, "transfer");
        var file = Path.Combine(transfer, "local-1-vg-1003.hlicdoc");
        Directory.CreateDirectory(transfer);
        await File.WriteAllTextAsync(file, "%PDF-1.4 Befund");
        using (var db = _tenant.NewContext())
        {
            db.tEvraraOptionen.Add(new tEvraraOptionen { OptionsKey = Constants.tEvraraOptionenOptionKeys.DocumentSettingsElveriaTransferDirectory, Value = transfer });
            db.tEvraraLEProcess.Add(new tEvraraLEProcess
            {
                VorgangsId = "VG-1003", ExterneVorgangsNummer = "260100023-0003", VorgangsTyp = "LEP_ANFORDERUNG", KhFallNr = "F00003",
                LeIkNummer = "260100023", VorgangsStatus = "ACTIV", ObjectId = "VG-1003"
            });
            db.tEvraraLeKdlTypes.Add(new tEvraraLeKdlTypes { Id = 7, Document_title = "Befundbericht", Document_type = "BEFUND" });
            db.tEvraraLEDocumentDescription.Add(new tEvraraLEDocumentDescription
            {
                documentId = "LOCAL-1", VorgangsId = "VG-1003", KdlTypeId = 7, DocumentName = "befund.pdf", OriginalFileName = "befund.pdf",
                OriginalFileExtension = ".pdf", MimeType = "application/pdf", DocumentDescription = "Befund"
            });
            db.tEvraraLEDocumentData.Add(new tEvraraLEDocumentData { DocumentId = "LOCAL-1", DocumentPath = file, LEPortalStatus = "UPLOADING" });
            await db.SaveChangesAsync();
        }

        var configuration = new WorkerConfiguration
        {
            ElveriaUrl = _url + "/api", ElveriaAuthUrl = _url + "/auth/token", ElveriaVersion = "v9", TempDirectory = Path.Combine(_tenant.Folder, "temp"),
            Tenants =
            {
                new GlobalTenantConfig
                {
                    Name = TestTenant.Name,
                    Tenants = { new TenantConfig { Ik = "260100023", ElveriaClientId = "kh-260100023", ElveriaClientSecret = "geheim-260100023" } }
                }
            }
        };
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSingleton(_tenant.ConfigManager);
        services.AddIXROVOAppDb(false);
        services.AddScoped<IUploadService, UploadService>();
        await using var provider = services.BuildServiceProvider();
        using (var scope = provider.CreateScope())
        {
            using var uploadService = scope.ServiceProvider.GetRequiredService<IUploadService>();
            await uploadService.Execute(null, configuration, _tenant.ConnectionString, TestTenant.Name, NullLogger.Instance, CancellationToken.None);
        }

        using var check = _tenant.NewContext();
        var data = await check.tEvraraLEDocumentData.SingleAsync();
        var description = await check.tEvraraLEDocumentDescription.SingleAsync();
        Assert.Equal("UPLOADED", data.LEPortalStatus);
        Assert.NotEqual("LOCAL-1", data.DocumentId);
        Assert.Equal((data.DocumentId, "VG-1003"), (description.documentId, description.VorgangsId));
        Assert.Equal(Path.Combine(transfer, "Documents", $"{data.DocumentId}-vg-1003.hlicdoc".ToLower()), data.DocumentPath);
        Assert.True(File.Exists(data.DocumentPath));
        Assert.False(File.Exists(file));

        var client = ElveriaClientHelper.CreateClient(_url + "/api", _url + "/auth/token", "kh-260100023", "geheim-260100023", NullLogger.Instance,
            new Version(1, 0), useSystemProxy: false, customServiceId: Guid.NewGuid().ToString(), retry: 0);
        using var uploaded = await client.DocumentDownload(data.DocumentId, null, "VG-1003");
        Assert.Equal("%PDF-1.4 Befund", await new StreamReader(uploaded.Stream).ReadToEndAsync());
    }
}
