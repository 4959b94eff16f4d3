/*
 * Checks GetOriginal301CaseData, which assembles the original case of a §301 import: DRG, insurer,
 * fees, departments, length of stay and leave days. SeedAdmittedCase adds an admission record and
 * a target insurer to Seed301Case's rows and takes the discharge date as a parameter. Each test
 * then adds its own Pflegesaetze rows.
 */
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Database;

public class FeesAndDepartmentsTests
{
    [Fact]
    public async Task The_original_301_case_brings_its_fees_and_departments()
    {
        using var tenant = new TestTenant();
        using var db = tenant.NewContext();
        SeedAdmittedCase(db, new DateTime(2023, 3, 5));
        // Two extra charge rows on invoice R1, each numbered and with its own amount. Only the 80
        // row is among the expected fees.
        db.Pflegesaetze.Add(new Pflegesaetze { Fallnr = CaseImportTests.CaseIdImport, lfdNr = 2, RechnungsNr = "R1", EntgeltArt = "47120001", Typ = "M00", Anzahl = 1, EUROBetrag = 120m });
        db.Pflegesaetze.Add(new Pflegesaetze { Fallnr = CaseImportTests.CaseIdImport, lfdNr = 3, RechnungsNr = "R1", EntgeltArt = "47100001", Typ = "M00", Anzahl = 1, EUROBetrag = 80m });
        await db.SaveChangesAsync();

        var original = await db.GetOriginal301CaseData(CaseImportTests.CaseIdImport);

        Assert.Equal(("F60B", "3", "101234567", "E"), (original.DRG, original.DeptType, original.IKHealthInsurance, original.Entry));
        // The fee rows are expected as (1, 5000) from Entgelte row 1 and (1003, 80) from
        // Pflegesaetze row 3.
        Assert.Equal(new[] { (1, 5000m), (1003, 80m) }, original.Fees.Select(f => (f.SeqNum.Value, f.SumFee.Value)));
        var department = Assert.Single(original.Departments);
        // The single department is the 0100 stay row with its four days.
        Assert.Equal(("0100", 4), (department.DeptCode, department.LOS));
        Assert.Equal(4, original.LOS);
    }

    [Fact]
    public async Task A_same_day_ward_stay_between_two_leaves_adds_one_day()
    {
        using var tenant = new TestTenant();
        using var db = tenant.NewContext();
        // The later discharge leaves room for the extra stay rows.
        SeedAdmittedCase(db, new DateTime(2023, 3, 10));
        // Each tuple is (row number, department, first day, last day, days). Two 0003 rows
        // surround a same-day 0100 row.
        foreach (var (nr, dept, from, to, days) in new[] { (2, "0003", 5, 8, 3), (3, "0100", 8, 8, 1), (4, "0003", 8, 10, 2) })
        {
            db.Pflegesaetze.Add(new Pflegesaetze { Fallnr = CaseImportTests.CaseIdImport, lfdNr = nr, RechnungsNr = "Aufenthalt", AbtID = dept, vonDatum = new DateTime(2023, 3, from), bisDatum = new DateTime(2023, 3, to), Anzahl = (short)days });
        }
        await db.SaveChangesAsync();

        var original = await db.GetOriginal301CaseData(CaseImportTests.CaseIdImport);

        // Worked numbers: the four seeded 0100 days plus one for the same-day row give a LOS of 5.
        // The two 0003 rows give 3 + 2 = 5 leave days.
        Assert.Equal((5, 5), (original.LOS, original.LeaveDays));
    }

    /// <summary>The 301 import rows of the case with its admission record and target insurer.</summary>
    private static void SeedAdmittedCase(IXROVOAppDbContext db, DateTime discharged)
    {
        CaseImportTests.Seed301Case(db);
        db.Faelle.Add(new Faelle { Fallnr = CaseImportTests.CaseIdImport, IKZnr = "260100001", Aufnahmenr = "H4711", EinwIKZ = "", AufnGrund = "01", AufnAnlass = "01", AufnFachAbt = "0100", AufnahmeDat = new DateTime(2023, 3, 1), EntlassDat = discharged });
        db.tEvraraCaseInsuranceMapping.Add(new tEvraraCaseInsuranceMapping { FallNr = CaseImportTests.CaseIdImport, ZielIK = "101234567" });
    }
}
