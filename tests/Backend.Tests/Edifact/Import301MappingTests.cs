/*
 * Reads §301 EDIFACT sample files with EdiFabric, maps each message through Import301DtoMapper
 * into a fresh SQLite tenant database, and then reads the stored rows back. The Import helper
 * hashes each file, rewinds it, parses it, and then maps, stores and saves every message that
 * implements the mappable interface. The first test loads one file per message type, then imports
 * AUFN again to show that it is updated rather than duplicated. The second test checks the nested
 * ETL/NDG, PVV/PVT and IFA/IFT groups.
 */
using System.Security.Cryptography;
using Backend.Tests.Database;
using EdiFabric;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Backend.Tests.Edifact;

/// <summary>
/// Each §301 file is read and every message is stored through Import301DtoMapper into a SQLite
/// tenant database, then the rows are read back.
/// </summary>
[Collection(nameof(EdiFabricCollection))]
public class Import301MappingTests
{
    /// <summary>
    /// Sets the EdiFabric serial key token before each test, so it is in place before any file is
    /// parsed.
    /// </summary>
    public Import301MappingTests() => SerialKey.SetToken("token-from-the-licence-server");

    /// <summary>As Import301Processor.ImportMessageToDatabase: map, store, save, per message.</summary>
    private static async Task Import(Import301DtoMapper<IXROVOAppDbContext> mapper, TestTenant tenant, string name)
    {
        // The stream is read twice: first for the hash, then by the parser.
        await using var stream = File.OpenRead(EdifactMessageTests.DataFile(name));
        // MD5 gives 16 bytes, so the hex string is 32 characters long, which the first test
        // asserts on ImportFileHash.
        var hash = Convert.ToHexString(MD5.HashData(stream));
        // Rewinds after hashing; without this the parser would start at the end of the stream and
        // find no messages.
        stream.Position = 0;
        // One context serves all messages of a file.
        using var db = tenant.NewContext();
        // Messages that do not implement the mappable interface are skipped, not stored.
        foreach (var message in (await EdifactMessageTests.Read(stream)).OfType<IImport301DtoMapperMappableMessage<IXROVOAppDbContext>>())
        {
            // The import time and the file name string are fixed so they can be compared after
            // reading back.
            Assert.True(await mapper.MapAndStoreToDatabaseAsync(message, db, new DateTime(2024, 1, 5, 12, 30, 0), "KRH3MMDKM", hash, NullLogger.Instance));
            // Saves after each message, before the next one is mapped.
            await db.SaveChangesAsync();
        }
    }

    [Fact]
    public async Task Each301MessageIsStoredWithItsSegmentsAndDiagnoses()
    {
        using var tenant = new TestTenant();
        var mapper = new Import301DtoMapper<IXROVOAppDbContext>();
        // One file per message type, all stored into the same tenant database.
        foreach (var name in new[] { "AUFN.edi", "ENTL.edi", "RECH.edi", "ZAHL.edi", "KAIN.edi" })
        {
            await Import(mapper, tenant, name);
        }

        // The same file again updates the stored message instead of adding a second one.
        await Import(mapper, tenant, "AUFN.edi");

        using var db = tenant.NewContext();
        // SingleAsync fails if the second AUFN import had added a row.
        var aufn = await db.tEvrara301AUFN.SingleAsync();
        Assert.Equal(("AUFN", "15", "00001", 8, "00001"), (aufn.Unh_Nachrichtentyp_Kennung_02, aufn.Unh_Version_03, aufn.Unh_Nachrichtenreferenznummer_01, aufn.Unt_Datenaustauschzaehler_01, aufn.Unt_Datenaustauschreferenz_02));
        Assert.Equal(("KRH3MMDKM", 32), (aufn.ImportFileName, aufn.ImportFileHash.Length));
        Assert.Equal(("260100023", "4711", "Erika", "0100"), (aufn.FKT.IkAbsender_03, aufn.INV.FallNummer_06, aufn.NAD.Vorname_02, aufn.AUF.Fachabteilung_04));
        var ead = Assert.Single(aufn.EADs);
        // The diagnosis row links to its EAD through ParentId equal to the EAD's Id, and
        // DiagnoseType records which slot of the EAD it fills.
        Assert.Equal(("I10.00", "R", tEvrara301DiagnoseType.EAD_Aufnahmediagnose_01, ead.Id),
            (ead.Aufnahmediagnose_01.Diagnoseschluessel_01, ead.Aufnahmediagnose_01.Lokalisation_02, ead.Aufnahmediagnose_01.DiagnoseType, ead.Aufnahmediagnose_01.ParentId));
        Assert.Equal(tEvrara301DiagnoseType.EAD_Einweisungsdiagnose_03, ead.Einweisungsdiagnose_03.DiagnoseType);

        var entl = await db.tEvrara301ENTL.SingleAsync();
        Assert.Equal(("773456000", "20240110"), (Assert.Single(entl.STAs).Standortnummer_01, entl.DAU.Entlassungstag_02));

        var rech = await db.tEvrara301RECH.SingleAsync();
        Assert.Equal(("EUR", "1234,56"), (rech.CUX.Waehrungskennzeichen_01, rech.REC.Rechnungsbetrag_05));
        var fab = Assert.Single(rech.FABs);
        // An operation is linked to its FAB the same way: ParentId equals fab.Id and OperationType
        // names the slot.
        Assert.Equal(("5-820.00", tEvrara301OperationType.FAB_Operation_07, fab.Id), (fab.Operation_07.Prozedurenschluessel_01, fab.Operation_07.OperationType, fab.Operation_07.ParentId));
        Assert.Equal("70000001", Assert.Single(rech.ENTs).Entgeltart_01);

        var zahl = await db.tEvrara301ZAHL.SingleAsync();
        Assert.Equal(("01", "109000004"), (zahl.ZPR.Pruefungsvermerk_02, zahl.FKT.IkAbsender_03));

        var kain = await db.tEvrara301KAIN.SingleAsync();
        Assert.Equal("75", kain.FKT.Verarbeitungskennzeichen_01);
    }

    [Fact]
    public async Task TheEtlPvvAndIfaGroupsAreStoredWithTheirNdgPvtAndIftRows()
    {
        using var tenant = new TestTenant();
        var mapper = new Import301DtoMapper<IXROVOAppDbContext>();
        await Import(mapper, tenant, "ENTL.edi");
        await Import(mapper, tenant, "KAIN.edi");
        await Import(mapper, tenant, "KANT.edi");

        using var db = tenant.NewContext();
        var etl = Assert.Single((await db.tEvrara301ENTL.SingleAsync()).ETLs);
        Assert.Equal(("20240110", "019", "I10.00"), (etl.TagDerEntlassungVerlegung_01, etl.EntlassungVerlegungGrund_03, etl.Hauptdiagnose_05.Diagnoseschluessel_01));
        // Order() makes the comparison independent of the order in which rows are read.
        Assert.Equal(new[] { "E11.90", "E78.0" }, etl.NDGs.Select(n => n.Nebendiagnose_01.Diagnoseschluessel_01).Order());

        // Sorting by Information_01 puts "01" first, so pvvs[0] is the group with two PVT rows.
        var pvvs = (await db.tEvrara301KAIN.SingleAsync()).PVVs.OrderBy(p => p.Information_01).ToList();
        Assert.Equal(new[] { ("01", "R2024-001", 2), ("02", "R2024-002", 0) }, pvvs.Select(p => (p.Information_01, p.Rechnungsnummer_02, p.PVTs.Count)));
        // Only one of the two PVT rows of that group carries a main diagnosis.
        var pvt = pvvs[0].PVTs.Single(t => t.Hauptdiagnose_02 != null);
        Assert.Equal(("Hauptdiagnose strittig: I10.00 statt I11.00", "I10.00"), (pvt.PrüfvVText_01, pvt.Hauptdiagnose_02!.Diagnoseschluessel_01));

        var ifas = (await db.tEvrara301KANT.SingleAsync()).IFAs.OrderBy(i => i.ArtDerInformation_02).ToList();
        // Each IFA's IFT texts are sorted and joined with "|"; the second IFA has no
        // DatumErklaerung_03.
        Assert.Equal(new[] { ("101-1", "20240112", "Aufnahmetag fehlt|Bitte neu senden"), ("102-2", null, "Fachabteilung unbekannt") },
            ifas.Select(i => (i.ArtDerInformation_02, i.DatumErklaerung_03, string.Join("|", i.IFTs!.Select(t => t.Informationstext_01).Order()))));
    }
}
