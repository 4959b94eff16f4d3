/*
 * Seeds the import rows of one hospital case and checks how ComplaintHelper turns §301 and P21
 * import rows into complaint cases with diagnoses, procedures, invoices and departments. A further
 * test checks that UpdateComplaints keeps a main department that is already set. Seed301Case and
 * CaseIdImport are reused by the other database test classes as their base data. Each test gets
 * its own tenant database. Tests that assert on stored data open a second context, so the values
 * are read from the database.
 */
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Database;

public class CaseImportTests
{
    /// <summary>
    /// The shared case number. The v301Case row and every child row (diagnoses, operations,
    /// invoices, fees, stays) carry it as their case key.
    /// </summary>
    internal const int CaseIdImport = 4711;

    /// <summary>The 301 import rows of one hospital case, and the user and case type they need.</summary>
    internal static void Seed301Case(IXROVOAppDbContext db)
    {
        // User 1 and case type 1 are the keys that complaints and cases in these tests refer to.
        // The import test expects CreatedBy 1 and CaseTypeID 1.
        db.tEvraraUser.Add(new tEvraraUser { UserID = 1, LogIn = "anna", FullName = "Anna Muster", IsActive = true });
        db.tEvraraCaseType.Add(new tEvraraCaseType { CaseTypeID = 1, Name = "DRG" });
        // The import test expects the diagnosis of type 1 to come out as the main diagnosis and
        // the one of type 2 as a secondary diagnosis.
        db.DiaTyp.AddRange(new DiaTyp { typ = 1, Kurztext = "EL" }, new DiaTyp { typ = 2, Kurztext = "ND" });
        db.Diagnose.AddRange(
            new Diagnose { Fallnr = CaseIdImport, lfdNr = 1, Typ = 1, ICD10Code = "I21.0", AbtID = "0000" },
            new Diagnose { Fallnr = CaseIdImport, lfdNr = 2, Typ = 2, ICD10Code = "E11.9", AbtID = "0000" });
        db.Operationen.Add(new Operationen { Fallnr = CaseIdImport, lfdNr = 1, Ops301Code = "8-837.00", OPDat = new DateTime(2023, 3, 2) });
        db.Rechnungen.Add(new Rechnungen { FallNr = CaseIdImport, lfdNr = 1, Rechnungsnr = "R1", ReArt = "02", ReDatum = new DateTime(2023, 3, 10), DTA_Betrag = 5000m, DebNr = "D100" });
        // The v301Case row below has an empty DRG, yet the imported case is expected to have F60B.
        // The only source of F60B in the seed is this fee row.
        db.Entgelte.Add(new Entgelte { Fallnr = CaseIdImport, lfdNr = 1, RechnungsNr = "R1", EntgeltArt = "70310000", EntgeltNr = "F60B", Entgelttypkennzeichen = "DRGST", EUROBetrag = 5000m });
        // The stay row for department 0100 covers four days. The imported case is expected to have
        // one department, 0100.
        db.Pflegesaetze.Add(new Pflegesaetze { Fallnr = CaseIdImport, lfdNr = 1, RechnungsNr = "Aufenthalt", AbtID = "0100", vonDatum = new DateTime(2023, 3, 1), bisDatum = new DateTime(2023, 3, 5), Anzahl = 4 });
        db.SaveChanges();
        // ExecuteSql turns each interpolated value into a parameter. The null cast to string
        // therefore becomes a NULL parameter, not text in the SQL.
        db.Database.ExecuteSql($"""
            INSERT INTO v301Case (CaseIDImport, CaseIDHospital, IKHospital, IKEntlStandort, AdmDate, SepDate, AdmDept, AdmMode, Entgeltbereich, DRG, PEPP, FirstName, LastName, Sex, VersichNr, IsCanceled)
            VALUES ({CaseIdImport}, {"H4711"}, {"260100001"}, {"00"}, {new DateTime(2023, 3, 1)}, {new DateTime(2023, 3, 5)}, {"0100"}, {"01"}, {"DRG"}, {""}, {(string)null}, {"Max"}, {"Muster"}, {"M"}, {"A123456789"}, {false})
            """);
    }

    [Fact]
    public async Task A_301_case_is_imported_into_a_complaint()
    {
        using var tenant = new TestTenant();
        using (var db = tenant.NewContext())
        {
            Seed301Case(db);
            var complaint = new tEvraraComplaint { CaseIDsHospital = "H4711", CreatedBy = 1, ModifiedBy = 1, CreatedOn = DateTime.Now, ModifiedOn = DateTime.Now };
            complaint.SimulationVariants.Add(new tEvraraSimulationVariant { SeqNum = 1, SimulationTypeID = 1, IsOriginal = true });
            // GetCases yields cases one at a time. Each case gets the simulation variant id before
            // it is attached to the complaint, and everything is saved together.
            await foreach (var cse in ComplaintHelper.GetCases(db, new[] { CaseIdImport }, CaseImportSource.Paragraph301, 1))
            {
                cse.SimVarID = 1;
                complaint.Cases.Add(cse);
            }

            db.tEvraraComplaint.Add(complaint);
            await db.SaveChangesAsync();
        }

        using (var db = tenant.NewContext())
        {
            var cse = await db.tEvraraCase.SingleAsync();
            // DeptType 3 and SourceImport 301 are values the import derives; neither appears as
            // such in the seed.
            Assert.Equal(("H4711", "F60B", "3", 1, "301", 1), (cse.CaseIDHospital, cse.DRG, cse.DeptType, cse.CaseTypeID, cse.SourceImport, cse.CreatedBy));
            Assert.Single(cse.Complaint.Cases);
            Assert.Equal(new[] { ("I21.0", true), ("E11.9", false) }, cse.tEvraraDiagnoses.OrderBy(d => d.SeqNum).Select(d => (d.Code, d.IsHD)));
            Assert.Equal("8-837.00", Assert.Single(cse.tEvraraProcedure).Code);
            Assert.Equal("R1", Assert.Single(cse.tEvraraInvoices).InvoiceIDHospital);
            Assert.Equal("0100", Assert.Single(cse.tEvraraDepartments).DeptCode);
        }
    }

    [Fact]
    public async Task Updating_the_complaints_keeps_the_main_department_that_is_set()
    {
        using var tenant = new TestTenant();
        using (var db = tenant.NewContext())
        {
            Seed301Case(db);
            // The complaint already names 0100 as its main department before any case exists.
            var complaint = new tEvraraComplaint { CaseIDsHospital = "H4711", MainDepartment = "0100", CreatedBy = 1, ModifiedBy = 1, CreatedOn = DateTime.Now, ModifiedOn = DateTime.Now };
            db.tEvraraComplaint.Add(complaint);
            // The first save assigns ComplaintID, which the simulation variant below needs.
            await db.SaveChangesAsync();
            // The archived case was admitted to another department and has no department rows.
            db.tEvraraCase.Add(new tEvraraCase
            {
                CaseIDHospital = "H4711", CaseIDImport = CaseIdImport, AdmDept = "0200", Complaint = complaint, CreatedBy = 1, ModifiedBy = 1, CaseTypeID = 1,
                SimulationVariant = new tEvraraSimulationVariant { SeqNum = 1, SimulationTypeID = 0, ComplaintID = complaint.ComplaintID },
            });
            await db.SaveChangesAsync();
        }

        // UpdateComplaints works on the connection rather than a context. The following context
        // therefore reads only what it saved.
        await ComplaintHelper.UpdateComplaints(tenant.Connection);

        using (var db = tenant.NewContext())
        {
            // The case was admitted to 0200 and has no department rows, but the complaint must
            // still show 0100.
            Assert.Equal("0100", (await db.tEvraraComplaint.SingleAsync()).MainDepartment);
        }
    }

    [Fact]
    public async Task A_P21_psychiatry_case_without_fees_departments_or_drg_is_imported()
    {
        using var tenant = new TestTenant();
        using var db = tenant.NewContext();
        // auto_fallId 4712 matches CaseIDImport of the vP21Case row below. The test expects DRG to
        // be null even though this warehouse row carries a DrgAbg value.
        db.tDwhFall.Add(new tDwhFall { key_Ik = "260100001", key_EntlJahr = 2023, key_EntlStandort = "00", key_FallNr = "H4712_PSY", auto_fallId = 4712, DrgAbg = "PA02A" });
        await db.SaveChangesAsync();
        db.Database.ExecuteSql($"""
            INSERT INTO vP21Case (CaseIDImport, CaseIDHospital, IKHospital, IKEntlStandort, IKHealthInsurance, Entgeltbereich, VersichNr, Entry, AdmDept, AdmMode, AdmDate, SepDate, DRG, PEPP, ImportDate)
            VALUES ({4712}, {"H4712_PSY"}, {"260100001"}, {"00"}, {"101234567"}, {"PSY"}, {"A123456789"}, {"E"}, {"2900"}, {"01"}, {new DateTime(2023, 3, 1)}, {new DateTime(2023, 3, 9)}, {""}, {""}, {new DateTime(2023, 3, 10)})
            """);

        // ToListAsync gathers the async stream, and Assert.Single then requires exactly one case.
        var cse = Assert.Single(await ComplaintHelper.GetCases(db, new[] { 4712 }, CaseImportSource.Paragraph21, 1).ToListAsync());

        // With the PSY fee area the expected case type is 10, not the type 1 of the §301 test.
        Assert.Equal(("H4712_PSY", null, 10, "21"), (cse.CaseIDHospital, cse.DRG, cse.CaseTypeID, cse.SourceImport));
        Assert.Empty(cse.tEvraraFees);
        Assert.Empty(cse.tEvraraDepartments);
    }
}
