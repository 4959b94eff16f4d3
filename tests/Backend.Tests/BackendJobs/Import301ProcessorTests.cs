using System.Text;
using Backend.Tests.Database;
using Backend.Tests.Edifact;
using EdiFabric;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Backend.Processor._301;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.BackendJobs;

/// <summary>
/// The §301 import job (Import301Processor.Execute, as Hangfire runs it) on sample files in the KH
/// folder, with the IMPORT301 stand-in as the outside import program.
/// </summary>
[Collection(nameof(EdiFabricCollection))]
public sealed class Import301ProcessorTests : IDisposable
{
    // tests/Backend.Tests/bin/<Configuration>/<TargetFramework>/ → the stand-in's output of the same build.
    private static readonly DirectoryInfo TestOutput = new(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
    private static readonly string Import301Program = Path.Combine(TestOutput.FullName, "..", "..", "..", "..", "..",
        "stubs", "Import301", "bin", TestOutput.Parent!.Name, TestOutput.Name);

    private readonly JobTenant _jobs = new();
    private readonly Import301Config _import;

    public Import301ProcessorTests()
    {
        var folder = _jobs.Tenant.Folder;
        _import = new Import301Config
        {
            Activated = true, StartDate = new DateTime(2000, 1, 1), EndDate = new DateTime(2099, 12, 31),
            SourceKH = Path.Combine(folder, "KH"), SourceKK = Path.Combine(folder, "KK"), Target = Path.Combine(folder, "Target"),
            PathExe = Path.Combine(folder, "Import301"), NetworkUser = new NetWorkUserConfig()
        };
        // JobTenant hands out this same configuration object to every scope, so settings changed
        // here, or later inside a test, are seen by the jobs it builds.
        _jobs.Configuration.Tenants[0].ImportService301 = _import;
        Directory.CreateDirectory(_import.SourceKK);
        Directory.CreateDirectory(_import.SourceKH);
        Directory.CreateDirectory(_import.PathExe);
        foreach (var file in Directory.GetFiles(Import301Program))
        {
            File.Copy(file, Path.Combine(_import.PathExe, Path.GetFileName(file)));
        }

        File.Copy(EdifactMessageTests.DataFile("AUFN.edi"), Path.Combine(_import.SourceKH, "AUFN.edi"));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "BackendJobs", "Data", "ANFM.edi"), Path.Combine(_import.SourceKH, "ANFM.edi"));
    }

    [Fact]
    public async Task Without_a_token_from_the_licence_server_the_import_stops_after_the_import_program()
    {
        await _jobs.Job<Import301Processor>().Execute(null!, TestTenant.Name, CancellationToken.None);

        // A single line naming the tenant shows that the import program ran once before the job
        // failed.
        Assert.Contains("tenant 'Tenant1'", Assert.Single(await File.ReadAllLinesAsync(Path.Combine(_import.PathExe, "IMPORT301.log"))));
        Assert.Contains(_jobs.Lines, l => l.StartsWith("Error: An error occurred during Import301Processor::ImportFile") && l.Contains("3MMDKManagement.liz"));
        using var db = _jobs.Tenant.NewContext();
        Assert.Empty(db.tEvrara301AUFN);
        Assert.Empty(Directory.GetFiles(_import.Target, "*", SearchOption.AllDirectories).Where(f => f.Contains("[Archiv]")));
    }

    [Fact]
    public async Task With_a_token_the_files_are_imported_logged_archived_and_not_imported_again()
    {
        _jobs.Configuration.UseOwnEdifactActivation = true;
        SerialKey.SetToken("token-from-the-licence-server");
        using (var db = _jobs.Tenant.NewContext())
        {
            // The case and the health insurance are seeded so the ANFM message can be matched; the
            // request is expected with case number 17 and insurance id 3.
            db.Faelle.Add(new Faelle { Fallnr = 17, Aufnahmenr = "4711G", Nachname = "Muster", Vorname = "Erika" });
            db.tEvraraHealthInsurance.Add(new tEvraraHealthInsurance { HealthInsuranceID = 3, IK = "109000004", Name = "Musterkasse" });
            await db.SaveChangesAsync();
        }

        await _jobs.Job<Import301Processor>().Execute(null!, TestTenant.Name, CancellationToken.None);
        // The second run must import nothing again: afterwards there is still one AUFN row, one
        // ANFM request and one log entry per file.
        await _jobs.Job<Import301Processor>().Execute(null!, TestTenant.Name, CancellationToken.None);

        using var check = _jobs.Tenant.NewContext();
        Assert.Equal("KRH3MMDKM", (await check.tEvrara301AUFN.SingleAsync()).ImportFileName);
        var request = await check.tEvraraAnfmMbeg.SingleAsync();
        Assert.Equal(("ANFM", 17, 3, "Bitte Unterlagen zur Verweildauer senden"), (request.NachrTyp, request.FallNr, request.HealthInsuranceId, request.Begruedung));
        Assert.Equal(new DateTime(2024, 3, 1, 9, 15, 0), request.ErstellDat);
        var logs = await check.TEvraraImportServiceLog.OrderBy(l => l.Filename).ToListAsync();
        Assert.Equal(new[] { ("ANFM.edi", 2), ("AUFN.edi", 2) }, logs.Select(l => (l.Filename, l.Status)));
        Assert.All(logs, l => Assert.True(File.Exists(Path.Combine(_import.Target, "[Archiv]", l.FilenameAfter))));
        Assert.Equal(2, File.ReadAllLines(Path.Combine(_import.PathExe, "IMPORT301.log")).Count(l => l.Contains("Tenant1_AUFN_")));
    }

    [Fact]
    public async Task With_a_token_a_Latin1_file_keeps_its_umlauts()
    {
        _jobs.Configuration.UseOwnEdifactActivation = true;
        SerialKey.SetToken("token-from-the-licence-server");
        var aufn = Path.Combine(_import.SourceKH, "AUFN.edi");
        // Latin-1 writes each umlaut as one byte, ü as 0xFC, which is not valid UTF-8 on its own,
        // so the names only survive if the file is read with the right encoding.
        File.WriteAllText(aufn, File.ReadAllText(aufn).Replace("Muster+Erika", "Müller+Gülay"), Encoding.Latin1);

        await _jobs.Job<Import301Processor>().Execute(null!, TestTenant.Name, CancellationToken.None);

        using var db = _jobs.Tenant.NewContext();
        var nad = (await db.tEvrara301AUFN.SingleAsync()).NAD;
        Assert.Equal(("Müller", "Gülay"), (nad.Name_01, nad.Vorname_02));
    }

    public void Dispose() => _jobs.Dispose();
}
