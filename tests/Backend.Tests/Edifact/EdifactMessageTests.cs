/*
 * Tests the EDIFACT layer for §301 messages. Files are read into the MD message templates through
 * EdiFabric, with Latin-1 and the standard EDIFACT separators. Built MBEG and INKA messages are
 * written with the escapes that service characters need and parsed back. Malformed interchanges
 * must yield reader errors while the rest is still read. ValidMDMessage must report required,
 * length, count and character faults. TypeFactory, Read and Write are the shared helpers: Read
 * feeds TypeFactory to the reader, and Write frames each message with UNA and UNB.
 */
using System.Reflection;
using System.Text;
using EdiFabric;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi.ErrorContexts;
using EdiFabric.Framework.Readers;
using EdiFabric.Framework.Writers;
using Torrador.FileTransfer.Service.EdiFact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

namespace Backend.Tests.Edifact;

/// <summary>
/// Test classes in this collection run one after another. With parallelization disabled, the
/// collection also does not run beside other collections while its constructors set the token.
/// </summary>
[CollectionDefinition(nameof(EdiFabricCollection), DisableParallelization = true)]
public class EdiFabricCollection
{
}

/// <summary>
/// §301 messages read into the 017 templates and written back. The tests start behind the token
/// check of MessageHelper301: they set a token themselves, as the campus licence server would.
/// </summary>
[Collection(nameof(EdiFabricCollection))]
public class EdifactMessageTests
{
    /// <summary>
    /// The same single-byte encoding is used for reading and writing, so umlauts map one byte per
    /// character both ways.
    /// </summary>
    private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

    public EdifactMessageTests() => SerialKey.SetToken("token-from-the-licence-server");

    /// <summary>
    /// The data files are looked up under Edifact/Data in the test output folder.
    /// </summary>
    internal static string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Edifact", "Data", name);

    /// <summary>The message type of UNH picks the template, as MessageHelper301.TypeFactory does.</summary>
    internal static TypeInfo TypeFactory(UNB unb, UNG ung, UNH unh) =>
        typeof(MBEG).Assembly.GetTypes()
            .Single(t => t.GetCustomAttribute<MessageAttribute>()?.Id == unh.MessageIdentifier_02.MessageType_01)
            .GetTypeInfo();

    internal static async Task<List<IEdiItem>> Read(Stream stream)
    {
        // ContinueOnError turns each faulty message into a ReaderErrorContext item, and reading
        // goes on with the next message.
        using var reader = new EdifactReader(stream, TypeFactory,
            new EdifactReaderSettings { ContinueOnError = true, Encoding = Latin1, Separators = Separators.Edifact });
        // The list holds control segments such as UNB and UNZ, the messages and any error items,
        // in reading order.
        return (await reader.ReadToEndAsync()).ToList();
    }

    internal static async Task<T> ReadFile<T>(string name)
    {
        await using var stream = File.OpenRead(DataFile(name));
        var items = await Read(stream);
        // Any reader error fails the test. OfType<T>().Single() then requires exactly one message
        // of the wanted type in the file.
        Assert.DoesNotContain(items, i => i is ReaderErrorContext);
        return items.OfType<T>().Single();
    }

    private static async Task<string> Write(EdiMessage message)
    {
        using var stream = new MemoryStream();
        // The writer is disposed before ToArray. UNZ is never written explicitly, yet the output
        // is expected to end with it.
        using (var writer = new EdifactWriter(stream, new EdifactWriterSettings { Encoding = Latin1, Separators = Separators.Edifact }))
        {
            await writer.WriteAsync(UNA_MD.Build());
            // A fixed sender, receiver and time make the header text predictable; the start of the
            // written text is checked in the assertion below.
            await writer.WriteAsync(UNB_MD.Build("260100023", "109000004", new DateTime(2024, 2, 1, 10, 30, 0)));
            await writer.WriteAsync(message);
        }

        return Latin1.GetString(stream.ToArray());
    }

    [Fact]
    public async Task Reads301MessagesIntoTheirTemplates()
    {
        var aufn = await ReadFile<AUFN>("AUFN.edi");
        Assert.Equal("00001", aufn.UNH.MessageReferenceNumber_01);
        Assert.Equal("109000004", aufn.FKT.IkEmpfaenger_04);
        Assert.Equal(("Muster", "w", "19700101"), (aufn.NAD.Name_01, aufn.NAD.Geschlecht_03, aufn.NAD.Geburtsdatum_04));
        Assert.Equal("0100", aufn.AUF.Fachabteilung_04);
        var ead = Assert.Single(aufn.EADs);
        Assert.Equal(("I10.00", "R", "G"), (ead.Aufnahmediagnose_01.Diagnoseschluessel_01, ead.Aufnahmediagnose_01.Lokalisation_02, ead.Aufnahmediagnose_01.Diagnosensicherheit_03));
        Assert.Null(ead.SekundaerDiagnoseAufnahme_02);
        Assert.Equal("S72.0", ead.Einweisungsdiagnose_03.Diagnoseschluessel_01);
        // UNT counts the segments of the message from UNH through UNT itself.
        Assert.Equal("8", aufn.UNT.NumberofSegmentsinaMessage_01);

        // Segments on lines of their own; the ETL group takes the NDG segments that follow it.
        var entl = await ReadFile<ENTL>("ENTL.edi");
        var etl = Assert.Single(entl.ETLs);
        Assert.Equal("019", etl.ETL.EntlassungVerlegungGrund_03);
        Assert.Equal(new[] { "E11.90", "E78.0" }, etl.NDG.Select(n => n.Nebendiagnose_01.Diagnoseschluessel_01));
        Assert.Equal("20240110", entl.DAU.Entlassungstag_02);

        var rech = await ReadFile<RECH>("RECH.edi");
        // Amounts stay strings with a decimal comma, as written in the file.
        Assert.Equal(("1234,56", "0"), (rech.REC.Rechnungsbetrag_05, rech.REC.Honorarsumme_09));
        var fab = Assert.Single(rech.FABs);
        Assert.Equal(("5-820.00", "R"), (fab.Operation_07.Prozedurenschluessel_01, fab.Operation_07.Lokalisation_02));
        Assert.Equal("70000001", Assert.Single(rech.ENTs).Entgeltart_01);

        var zahl = await ReadFile<ZAHL>("ZAHL.edi");
        Assert.Equal(("1234,56", "01"), (zahl.ZPR.RechnungsbetragZurZahlungAngewiesen_01, zahl.ZPR.Pruefungsvermerk_02));

        // Two PVV groups; the release character keeps the colon inside the text.
        var kain = await ReadFile<KAIN>("KAIN.edi");
        Assert.Equal(2, kain.PVVs.Count);
        Assert.Equal("Hauptdiagnose strittig: I10.00 statt I11.00", kain.PVVs[0].PVT[0].PrüfvVText_01);
        Assert.Equal("I10.00", kain.PVVs[0].PVT[0].Hauptdiagnose_02.Diagnoseschluessel_01);
        Assert.Null(kain.PVVs[1].PVT);
    }

    [Fact]
    public async Task WritesMbegAndInkaThatReadBackEqual()
    {
        // The surname contains an apostrophe, and the text contains a colon, a plus and a question
        // mark. All four are service characters that must be escaped when written.
        var mbeg = new MBEG
        {
            UNH = new UNH { MessageReferenceNumber_01 = "00001", MessageIdentifier_02 = new S009 { MessageType_01 = "MBEG", MessageVersionNumber_02 = "15", MessageReleaseNumber_03 = "000", ControllingAgencyCoded_04 = "00" } },
            FKT = new FKT { Verarbeitungskennzeichen_01 = "10", LaufendeNummerGeschaeftsvorfall_02 = "01", IkAbsender_03 = "260100023", IkEmpfaenger_04 = "109000004" },
            INV = new INV { KrankenversichertenNr_01 = "A123456789", FallNummer_06 = "4711" },
            NAD = new NAD { Name_01 = "O'Neill", Vorname_02 = "Erika", Geschlecht_03 = "w", Geburtsdatum_04 = "19700101" },
            TXTs = new List<TXT> { new() { Klartext_01 = "Bitte um Pruefung: Verweildauer + Kodierung?" } },
        };

        var text = await Write(mbeg);

        // UNA declares the separators in a fixed order: component ':', data element '+', decimal
        // ',', release '?', a reserved space, and segment terminator '''.
        Assert.StartsWith("UNA:+,? 'UNB+UNOC:3+260100023+109000004+240201:1030+00000++KRH3MMDKM'UNH+00001+MBEG:15:000:00'", text);
        // Each service character is preceded by the release character '?'. So the apostrophe
        // becomes ?', the colon ?:, the plus ?+ and the question mark ??.
        Assert.Contains("NAD+O?'Neill+Erika+w+19700101'TXT+Bitte um Pruefung?: Verweildauer ?+ Kodierung??'", text);
        // 6 counts UNH, FKT, INV, NAD, TXT and UNT. UNZ+1 counts the one message in the
        // interchange.
        Assert.EndsWith("UNT+6+00001'UNZ+1+00000'", text);
        var read = Assert.IsType<MBEG>((await Read(new MemoryStream(Latin1.GetBytes(text)))).Single(i => i is MBEG));
        Assert.Equal(mbeg.NAD.Name_01, read.NAD.Name_01);
        Assert.Equal(mbeg.TXTs[0].Klartext_01, read.TXTs[0].Klartext_01);
        // Written again after parsing (the queue's folder path), the read UNT is replaced, not repeated.
        Assert.Equal(text, await Write(read));

        // The segment objects are shared with mbeg. Setting the type on UNH therefore changes
        // mbeg's UNH as well, and mbeg is not used afterwards.
        var inka = new INKA { UNH = mbeg.UNH, FKT = mbeg.FKT, INV = mbeg.INV, NAD = mbeg.NAD };
        inka.UNH.MessageIdentifier_02.MessageType_01 = "INKA";
        // The three strings appear in order as the PVV elements, and each PVT follows its PVV in
        // the output.
        inka.PVVs.Add(PVV_PVT_Group.Create("01", "R2024-001", "20240112", new[] { new PVT { PrüfvVText_01 = "Text A" }, new PVT { PrüfvVText_01 = "Text B" } }.AsQueryable()));
        inka.PVVs.Add(PVV_PVT_Group.Create("02", "R2024-002", "20240113", Array.Empty<PVT>().AsQueryable()));

        text = await Write(inka);

        // 9 counts UNH, FKT, INV, NAD, PVV, PVT, PVT, PVV and UNT. A group with no PVT writes only
        // its PVV.
        Assert.Contains("PVV+01+R2024-001+20240112'PVT+Text A'PVT+Text B'PVV+02+R2024-002+20240113'UNT+9+00001'", text);
        var readInka = Assert.IsType<INKA>((await Read(new MemoryStream(Latin1.GetBytes(text)))).Single(i => i is INKA));
        Assert.Equal(inka.PVVs[0].PVV, readInka.PVVs[0].PVV);
        Assert.Equal(new[] { "Text A", "Text B" }, readInka.PVVs[0].PVT.Select(p => p.PrüfvVText_01));
        Assert.Equal("R2024-002", readInka.PVVs[1].PVV.Rechnungsnummer_02);
    }

    [Fact]
    public async Task MalformedInputGivesReaderErrorsAndTheRestIsRead()
    {
        // Five messages, each broken in one way except the last. The first has an unknown segment
        // XYZ. The second has the message type ABCD. The third has an unexpected INV content. The
        // fourth has a UNT claiming 9 segments where there are 3. The fifth is well formed.
        const string text = "UNB+UNOC:3+260100023+109000004+240105:1230+00001'"
                            + "UNH+00001+MBEG:15:000:00'FKT+10+01+260100023+109000004'XYZ+1'UNT+4+00001'"
                            + "UNH+00002+ABCD:15:000:00'FKT+10+01+260100023+109000004'UNT+3+00002'"
                            + "UNH+00003+MBEG:15:000:00'FKT+10+01+260100023+109000004'INV+A1+1:2'UNT+4+00003'"
                            + "UNH+00004+MBEG:15:000:00'FKT+10+01+260100023+109000004'UNT+9+00004'"
                            + "UNH+00005+MBEG:15:000:00'FKT+10+01+260100023+109000004'UNT+3+00005'"
                            + "UNZ+5+00001'";

        var items = await Read(new MemoryStream(Latin1.GetBytes(text)));

        var errors = items.OfType<ReaderErrorContext>().ToList();
        // The errors come in message order, one for each of the first four messages.
        Assert.Equal(new[] { ReaderErrorCode.InvalidMessage, ReaderErrorCode.UnknownMessage, ReaderErrorCode.InvalidMessage, ReaderErrorCode.InvalidCount },
            errors.Select(e => e.ReaderErrorCode));
        Assert.Contains("XYZ", errors[0].Message);
        // Only the fifth, well-formed message is read as an MBEG.
        Assert.Equal("00005", Assert.Single(items.OfType<MBEG>()).UNH.MessageReferenceNumber_01);
        Assert.Single(items.OfType<UNZ>());

        var notEdifact = await Read(new MemoryStream(Latin1.GetBytes("this is not an interchange")));
        // Without a UNB header the reader produces a single InvalidControlStructure error and
        // nothing else.
        Assert.Equal(ReaderErrorCode.InvalidControlStructure, Assert.IsType<ReaderErrorContext>(Assert.Single(notEdifact)).ReaderErrorCode);
    }

    [Fact]
    public async Task ValidMDMessageReportsRequiredLengthCountAndCharacterFaults()
    {
        var aufn = await ReadFile<AUFN>("AUFN.edi");
        // The file as read has no faults, so every error below comes from the changes that follow.
        Assert.Empty(aufn.ValidMDMessage().Errors);

        aufn.FKT.IkAbsender_03 = null;
        // Umlauts and a hyphen in the surname are accepted. Only the first name's '@' is expected
        // to be reported.
        aufn.NAD.Name_01 = "Müller-Lüdenscheidt";
        aufn.NAD.Vorname_02 = "Jürgen@";
        aufn.INV.Versichertenart_02 = "X";
        // Five characters for the admission time, which is reported as a fault of that field.
        aufn.AUF.Aufnahmeuhrzeit_02 = "12300";
        // The file has one EAD, so 20 more make 21, one over the limit of 20.
        aufn.EADs.AddRange(Enumerable.Range(0, 20).Select(_ => new EAD()));

        var errors = aufn.ValidMDMessage().Errors;

        Assert.Equal("required but missing", errors.Single(e => e.Name == "FKT").Errors.Single().Message);
        Assert.Equal("Vorname_02", errors.Single(e => e.Name == "NAD").Errors.Single().Name);
        Assert.Equal("not numeric", errors.Single(e => e.Name == "INV").Errors.Single().Message);
        Assert.Equal("Aufnahmeuhrzeit_02", errors.Single(e => e.Name == "AUF").Errors.Single().Name);
        Assert.Contains("at most 20", errors.Single(e => e.Name == "EAD").Message);
        // Five errors: one each for FKT, NAD, INV, AUF and the EAD group. No change produces a
        // second error.
        Assert.Equal(5, errors.Count);
    }
}
