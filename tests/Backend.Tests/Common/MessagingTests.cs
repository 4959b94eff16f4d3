/*
 * Builds MBEG and INKA EDIFACT messages from seeded case rows and writes them through the queue
 * managers. The managers come from a service collection set up the way AddMessaging does it. The
 * MBEG test first shows EnqueueMessage refusing with an invalid-token message and writing nothing.
 * It then fills a queue row itself and calls Enqueue. Both tests read the written file as Latin-1
 * and match the segment text. The class is in the EdiFabricCollection, so xUnit runs it one at a
 * time with the other classes of that collection.
 */
using System.Text;
using Backend.Tests.Database;
using Backend.Tests.Edifact;
using EdiFabric;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.Wcf.Proxy.Hub;

namespace Backend.Tests.Common;

/// <summary>
/// MBEG and INKA messages built from a case and written by the queue managers. The queue
/// managers' token check stays in force (own activation: the check is false, nothing is queued);
/// the tests begin behind it with a token of their own, as the campus licence server would give.
/// </summary>
[Collection(nameof(EdiFabricCollection))]
public class MessagingTests
{
    /// <summary>
    /// Sender IK; it appears before the insurer IK in the interchange header and in FKT.
    /// </summary>
    private const string HospitalIk = "260100023";
    private const string InsurerIk = "109876543";

    /// <summary>
    /// SerialKey.SetToken is static and xUnit constructs the class per test, so the token is set
    /// again before each test.
    /// </summary>
    public MessagingTests() => SerialKey.SetToken("token-from-the-licence-server");

    /// <summary>The messaging services as the Worker's Startup registers them.</summary>
    internal static IServiceCollection AddMessaging(IServiceCollection services, TestTenant tenant, Action<WcfProxyManagerOptions> proxy)
    {
        services.AddLogging();
        services.AddSingleton(tenant.ConfigManager);
        // Own activation switched on, with one tenant under TestTenant.Name so the managers can
        // look it up.
        services.AddSingleton(new WorkerConfiguration { UseOwnEdifactActivation = true, Tenants = [new GlobalTenantConfig { Name = TestTenant.Name }] });
        services.AddIXROVOAppDb(false);
        services.AddSignalR().AddNewtonsoftJsonProtocol();
        services.AddTransient<IInkaQueueManager, InkaQueueManager>();
        services.AddTransient<IMbegQueueManager, MbegQueueManager>();
        services.AddTransient<MessageHelper301>();
        // The caller configures the proxy manager; Services passes an empty callback.
        services.AddWcfProxyManager(proxy);
        return services;
    }

    private static ServiceProvider Services(TestTenant tenant) => AddMessaging(new ServiceCollection(), tenant, _ => { }).BuildServiceProvider();

    /// <summary>Case 4711 of the hospital, admission 24000123, insured with insurer 3.</summary>
    internal static async Task<int> SeedCase(IXROVOAppDbContext db)
    {
        var user = new tEvraraUser { UserID = 1, LogIn = "md", FullName = "MD" };
        var complaint = new tEvraraComplaint { CaseIDsHospital = "24000123", CreatedByUser = user, ModifiedByUser = user };
        db.tEvraraComplaint.Add(complaint);
        // Saved first so the complaint has its generated ComplaintID, which the simulation variant
        // below reads during initialization.
        await db.SaveChangesAsync();
        // HealthInsuranceID 3 is the id the builders receive and KAIN_INKA_Kopf references; its IK
        // becomes the receiver in the interchange header and in FKT.
        db.tEvraraHealthInsurance.Add(new tEvraraHealthInsurance { HealthInsuranceID = 3, IK = InsurerIk, Name = "AOK" });
        db.tEvraraCase.Add(new tEvraraCase
        {
            CaseIDHospital = "24000123", CaseIDImport = 4711, Complaint = complaint, CreatedByUser = user, ModifiedByUser = user,
            CaseType = new tEvraraCaseType { Name = "DRG" }, SimulationVariant = new tEvraraSimulationVariant { SeqNum = 1, ComplaintID = complaint.ComplaintID },
        });
        // Fallnr 4711 matches CaseIDImport and the INKA header's Fallnr. Insurance number, card
        // validity and admission number appear in the INV segment the tests assert.
        db.Faelle.Add(new Faelle
        {
            Fallnr = 4711, Aufnahmenr = "24000123", IKZnr = HospitalIk, VersichNr = "A123456789", VersichStatus = "1000", CardBis = "1226",
            Nachname = "Muster", Vorname = "Erika", Geschlecht = "W", GeburtDat = new DateTime(1970, 5, 1),
        });
        await db.SaveChangesAsync();
        // The id is returned so the MBEG builder can be given the complaint as a string.
        return complaint.ComplaintID;
    }

    internal static string ReadLatin1(string file) => File.ReadAllText(file, Encoding.Latin1);

    [Fact]
    public async Task MbegBuiltFromCaseIsWrittenToTheSendFolder()
    {
        using var tenant = new TestTenant();
        string send = Path.Combine(tenant.Folder, "Send");
        Directory.CreateDirectory(send);
        await using var services = Services(tenant);
        using var scope = services.CreateScope();
        var manager = scope.ServiceProvider.GetRequiredService<IMbegQueueManager>();
        using var db = tenant.NewContext();
        int complaintId = await SeedCase(db);

        // 7 reappears as the queue row's MessageId and 3 is the insurer id seeded above.
        var (mbeg, fileName) = await MessageHelper301.BuildMbegMessage(7, 3, "24000123", complaintId.ToString(), "Bitte um Begutachtung der Verweildauer.", db, NullLogger.Instance);
        Assert.NotNull(mbeg);
        // With own activation the token check fails, so the call returns a refusal message and no
        // file appears in the send folder.
        var refused = await manager.EnqueueMessage(TestTenant.Name, null, null, null, null, null, mbeg, 7, 1, send, fileName);
        Assert.StartsWith("Edifact Token is invalid", refused.message);
        Assert.Empty(Directory.GetFiles(send));

        // Behind the check: the queue row as EnqueueMessage fills it.
        var helper = scope.ServiceProvider.GetRequiredService<MessageHelper301>();
        // The interchange header is built from the message's FKT sender and receiver IKs, which is
        // why the hospital and insurer IKs appear together in the file.
        var row = new tEvraraMbegQueue
        {
            Message = await helper.WriteMessageToString(mbeg, UNB_MD.Build(mbeg.FKT.IkAbsender_03, mbeg.FKT.IkEmpfaenger_04, DateTime.Now), NullLogger.Instance),
            OutputFolder = send, FileName = fileName, MessageId = 7, EnqueuedUserId = 1,
        };
        // Enqueue writes the file to OutputFolder under FileName and marks the row transmitted.
        Assert.True(await manager.Enqueue(row));
        Assert.True(row.IsTransmitted);
        string text = ReadLatin1(Path.Combine(send, fileName));
        Assert.Contains($"+{HospitalIk}+{InsurerIk}+", text);
        // UNT+6 counts UNH, the four segments from FKT to TXT and UNT itself. UNZ+1 states a
        // single message in the interchange.
        Assert.Contains($"FKT+10+01+{HospitalIk}+{InsurerIk}'INV+A123456789+1+++1226+24000123'NAD+Muster+Erika+w+19700501'TXT+Bitte um Begutachtung der Verweildauer.'UNT+6+00001'UNZ+1+00000'", text);
    }

    [Fact]
    public async Task InkaBuiltFromMessageRowsIsWrittenToTheSendFolder()
    {
        using var tenant = new TestTenant();
        string send = Path.Combine(tenant.Folder, "Send");
        Directory.CreateDirectory(send);
        await using var services = Services(tenant);
        using var scope = services.CreateScope();
        using var db = tenant.NewContext();
        await SeedCase(db);
        // NachrNr 12 is the id passed to BuildInkaMessage, and Fallnr 4711 links the header to the
        // seeded Faelle row.
        db.KAIN_INKA_Kopf.Add(new KAIN_INKA_Kopf { NachrNr = 12, Fallnr = 4711, LfdNrGfall = "02", NachrTyp = "INKA", HealthInsuranceId = 3 });
        // PVV and PVT rows hang off message 12 by NachrNr, and the PVT row off PVV 1. They become
        // the PVV and PVT segments of the message.
        db.KAIN_INKA_PVV.Add(new KAIN_INKA_PVV { PvvNr = 1, NachrNr = 12, Info = "01", RechnungsNr = "R-815", ReDatum = new DateTime(2024, 4, 2) });
        db.KAIN_INKA_PVT.Add(new KAIN_INKA_PVT { PvtNr = 1, PvvNr = 1, NachrNr = 12, PruefvvText = "Unterlagen folgen" });
        await db.SaveChangesAsync();

        var (inka, fileName) = await MessageHelper301.BuildInkaMessage(12, 3, db, NullLogger.Instance);
        Assert.NotNull(inka);
        var helper = scope.ServiceProvider.GetRequiredService<MessageHelper301>();
        var row = new tEvraraInkaQueue
        {
            Message = await helper.WriteMessageToString(inka, UNB_MD.Build(inka.FKT.IkAbsender_03, inka.FKT.IkEmpfaenger_04, DateTime.Now), NullLogger.Instance),
            OutputFolder = send, FileName = fileName, MessageId = 12, EnqueuedUserId = 1,
        };
        // The INKA manager's Enqueue takes the tenant name as well, unlike the MBEG one.
        Assert.True(await scope.ServiceProvider.GetRequiredService<IInkaQueueManager>().Enqueue(row, TestTenant.Name));
        Assert.True(row.IsTransmitted);
        string text = ReadLatin1(Path.Combine(send, fileName));
        Assert.Contains($"+{HospitalIk}+{InsurerIk}+", text);
        // UNT+7 is one more than for MBEG: UNH, FKT, INV, NAD, PVV, PVT and UNT.
        Assert.Contains($"FKT+75+02+{HospitalIk}+{InsurerIk}'INV+A123456789+1+++1226+24000123'NAD+Muster+Erika+w+19700501'PVV+01+R-815+20240402'PVT+Unterlagen folgen'UNT+7+00001'", text);
    }
}
