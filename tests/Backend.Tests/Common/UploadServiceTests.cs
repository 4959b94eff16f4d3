/*
 * Each test queues documents for case VG-1003 in a new tenant database, then runs UploadService
 * once through a scoped provider. Queuing writes a description row, a data row with status
 * UPLOADING and a file in the transfer folder. A successful upload replaces the local document id
 * in both rows with the id the portal returns. It also moves the file under transfer/Documents,
 * named after the new id, and the content can be downloaded back. A document of an unknown type is
 * marked ERROR:PORTAL, and one with a refused extension keeps its status and path.
 */
using Backend.Tests.Database;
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
public sealed class UploadServiceTests : IClassFixture<StandInPortal>, IDisposable
{
    /// <summary>
    /// Created per test instance and disposed in Dispose, so each test has its own database and
    /// transfer folder.
    /// </summary>
    private readonly TestTenant _tenant = new();
    private readonly string _url;

    public UploadServiceTests(StandInPortal portal)
    {
        _url = portal.Url;
        Transfer = Path.Combine(_tenant.Folder, "transfer");
        Directory.CreateDirectory(Transfer);
        using var db = _tenant.NewContext();
        db.tEvraraOptionen.Add(new tEvraraOptionen { OptionsKey = Constants.tEvraraOptionenOptionKeys.DocumentSettingsElveriaTransferDirectory, Value = Transfer });
        // The case every queued document belongs to, with the IK of the configured client.
        db.tEvraraLEProcess.Add(new tEvraraLEProcess
        {
            VorgangsId = "VG-1003", ExterneVorgangsNummer = "260100023-0003", VorgangsTyp = "LEP_ANFORDERUNG", KhFallNr = "F00003",
            LeIkNummer = "260100023", VorgangsStatus = "ACTIV", ObjectId = "VG-1003"
        });
        // Type 7 is the only document type in the table; queuing with 99 gives a description whose
        // type does not exist.
        db.tEvraraLeKdlTypes.Add(new tEvraraLeKdlTypes { Id = 7, Document_title = "Befundbericht", Document_type = "BEFUND" });
        db.SaveChanges();
    }

    private string Transfer { get; }

    public void Dispose() => _tenant.Dispose();

    [Fact]
    public async Task A_queued_document_is_uploaded_and_recorded()
    {
        var file = Queue("LOCAL-1", 7, ".pdf");

        await Upload();

        using var check = _tenant.NewContext();
        var data = await check.tEvraraLEDocumentData.SingleAsync();
        var description = await check.tEvraraLEDocumentDescription.SingleAsync();
        Assert.Equal("UPLOADED", data.LEPortalStatus);
        // The row no longer carries the local id, so the upload replaced it with the portal's.
        Assert.NotEqual("LOCAL-1", data.DocumentId);
        Assert.Equal((data.DocumentId, "VG-1003"), (description.documentId, description.VorgangsId));
        // For a portal id "X" the file becomes transfer/Documents/x-vg-1003.hlicdoc, lower-cased
        // in the same way Queue names local files.
        Assert.Equal(Path.Combine(Transfer, "Documents", $"{data.DocumentId}-vg-1003.hlicdoc".ToLower()), data.DocumentPath);
        Assert.True(File.Exists(data.DocumentPath));
        // The queued file is moved rather than copied.
        Assert.False(File.Exists(file));

        // A separate client with a new service id and no retries, so the check does not reuse a
        // client the upload cached.
        var client = ElveriaClientHelper.CreateClient(_url + "/api", _url + "/auth/token", "kh-260100023", "geheim-260100023", NullLogger.Instance,
            new Version(1, 0), useSystemProxy: false, customServiceId: Guid.NewGuid().ToString(), retry: 0);
        using var uploaded = await client.DocumentDownload(data.DocumentId, null, "VG-1003");
        Assert.Equal("%PDF-1.4 LOCAL-1", await new StreamReader(uploaded.Stream).ReadToEndAsync());
    }

    [Fact]
    public async Task Documents_without_a_document_type_or_with_a_file_type_the_portal_refuses_stay_queued()
    {
        // Type 99 has no row in tEvraraLeKdlTypes.
        var untyped = Queue("LOCAL-2", 99, ".pdf");
        // The description gives a .exe file while the MIME type stays application/pdf.
        Queue("LOCAL-3", 7, ".exe");

        await Upload();

        using var check = _tenant.NewContext();
        var states = await check.tEvraraLEDocumentData.OrderBy(d => d.DocumentId).Select(d => new { d.DocumentId, d.LEPortalStatus, d.DocumentPath }).ToListAsync();
        // Ordered by DocumentId, LOCAL-2 comes before LOCAL-3. The unknown type ends as
        // ERROR:PORTAL, and the refused extension stays UPLOADING with its original lower-cased
        // path.
        Assert.Equal(new[] { ("LOCAL-2", "ERROR:PORTAL", untyped), ("LOCAL-3", "UPLOADING", Path.Combine(Transfer, "local-3-vg-1003.hlicdoc")) },
            states.Select(d => (d.DocumentId, d.LEPortalStatus, d.DocumentPath)));
        Assert.True(File.Exists(untyped));
    }

    /// <summary>
    /// A document of case VG-1003 queued for upload, its file in the transfer folder.
    /// </summary>
    private string Queue(string documentId, int kdlTypeId, string extension)
    {
        // The id is lower-cased with the rest, so "LOCAL-1" gives local-1-vg-1003.hlicdoc.
        var file = Path.Combine(Transfer, $"{documentId}-vg-1003.hlicdoc".ToLower());
        // The content ends with the document id, which lets the download check tell documents
        // apart: "%PDF-1.4 LOCAL-1" for the first.
        File.WriteAllText(file, "%PDF-1.4 " + documentId);
        using var db = _tenant.NewContext();
        db.tEvraraLEDocumentDescription.Add(new tEvraraLEDocumentDescription
        {
            documentId = documentId, VorgangsId = "VG-1003", KdlTypeId = kdlTypeId, DocumentName = "befund" + extension, OriginalFileName = "befund" + extension,
            OriginalFileExtension = extension, MimeType = "application/pdf", DocumentDescription = "Befund"
        });
        // Status "UPLOADING" is what queues the row for UploadService.
        db.tEvraraLEDocumentData.Add(new tEvraraLEDocumentData { DocumentId = documentId, DocumentPath = file, LEPortalStatus = "UPLOADING" });
        db.SaveChanges();
        return file;
    }

    /// <summary>
    /// One run of UploadService as the Worker registers it.
    /// </summary>
    private async Task Upload()
    {
        // A new configuration per run, whose single tenant entry matches the seed's client and IK.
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
        // UploadService is registered as scoped, so it is resolved from a scope and disposed with
        // using.
        services.AddScoped<IUploadService, UploadService>();
        await using var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();
        using var uploadService = scope.ServiceProvider.GetRequiredService<IUploadService>();
        // The run gets a null first argument and the tenant database's connection string.
        await uploadService.Execute(null, configuration, _tenant.ConnectionString, TestTenant.Name, NullLogger.Instance, CancellationToken.None);
    }
}
