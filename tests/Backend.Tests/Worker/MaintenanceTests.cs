using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Worker;

/// <summary>
/// At its start the Worker fixes the tenant's LINK documents, backs up the document blobs and
/// moves them compressed to the tenant storage, converts phone notes to JSON, and takes the SAP
/// settings from the tenant's options.
/// </summary>
public class MaintenanceTests(MaintenanceTests.Host worker) : IClassFixture<MaintenanceTests.Host>
{
    [Fact]
    public async Task Start_up_maintenance_fixes_links_moves_blobs_converts_phone_notes_and_creates_the_sap_config()
    {
        for (var wait = Stopwatch.StartNew(); !File.ReadAllText(worker.Settings).Contains("InkaEndpointUrl"); await Task.Delay(500))
        {
            Assert.True(wait.Elapsed < TimeSpan.FromSeconds(60), "No SapConfig written:\n" + worker.Output);
        }

        var settings = JObject.Parse(File.ReadAllText(worker.Settings));
        Assert.Equal(3, (int)settings["Tenants"]![0]!["SapConfig"]!["Mode"]!);
        // The save keeps the settings it does not change.
        Assert.Equal((false, worker.Certificate, "Console"),
            ((bool)settings["UseBackendProcessWatchDog"]!, (string)settings["SslCertificate"]!, (string)settings["Serilog"]!["WriteTo"]![0]!["Name"]!));
        using var db = worker.NewContext();
        var link = await db.tEvraraDocument.SingleAsync(d => d.DocumentPath == "/scans/Scan.pdf");
        Assert.Equal("Scan.pdf", link.Name);
        var moved = await db.tEvraraDocument.SingleAsync(d => d.Name == "Alt.txt");
        Assert.True(moved.IsCompressed && moved.DocumentPath.StartsWith(worker.Storage));
        Assert.False(await db.tEvraraDocumentData.AnyAsync());
        Assert.Single(Directory.GetFiles(worker.Storage, "tEvraraDocumentData_bak_*.dat"));
        using var client = await worker.NewTenantClient();
        Assert.Equal("Hallo", await (await client.PostAsync("api/File/Content?documentId=" + moved.DocumentID, null)).Content.ReadAsStringAsync());
        var note = await db.tEvraraDocument.SingleAsync(d => d.Name == "Notiz");
        Assert.True(note.IsCompressed);
        Assert.Equal("Rückruf erbeten", (string)JObject.Parse(await (await client.PostAsync("api/File/Content?documentId=" + note.DocumentID, null)).Content.ReadAsStringAsync())["MemoText"]!);
    }

    /// <summary>
    /// A Worker without SAP settings whose tenant holds a LINK document, a document stored in the
    /// database and the RZV options.
    /// </summary>
    public sealed class Host : WorkerHost
    {
        protected override bool UseBackendProcessWatchDog => false;

        protected override object? SapConfig => null;

        protected override async Task Seed()
        {
            await base.Seed();
            using var db = NewContext();
            db.tEvraraDocument.Add(new tEvraraDocument { Name = "LINK", Description = "/scans/Scan.pdf", AttachedBy = 1, ComplaintID = 1 });
            db.tEvraraDocument.Add(new tEvraraDocument
            {
                Name = "Alt.txt", AttachedBy = 1, ComplaintID = 1, tEvraraDocumentData = new tEvraraDocumentData { SeqNum = 1, Data = "Hallo"u8.ToArray() },
            });
            // A phone note of the old format: the Worker's own type written with BinaryFormatter.
            var noteType = Assembly.LoadFrom(Path.Combine(App, "Torrador.FileTransfer.Service.Worker.dll")).GetType("Torrador.His.EvraraMgmt.Gui.Dms.PhoneNote")!;
            var note = Activator.CreateInstance(noteType)!;
            noteType.GetProperty("MemoText")!.SetValue(note, "Rückruf erbeten");
            var notePath = Path.Combine(Storage, "Notiz.note");
            using (var file = File.Create(notePath))
            {
                new BinaryFormatter().Serialize(file, note);
            }

            db.tEvraraDocument.Add(new tEvraraDocument { Name = "Notiz", DocumentPath = notePath, IsPhoneNotice = true, AttachedBy = 1, ComplaintID = 1 });
            db.tEvraraOptionen.AddRange(new tEvraraOptionen { OptionsKey = "INKA_TRANSFER_OPTION", Value = "3" }, new tEvraraOptionen { OptionsKey = "RZV_URL", Value = "rzv-inka" });
            await db.SaveChangesAsync();
        }
    }
}
