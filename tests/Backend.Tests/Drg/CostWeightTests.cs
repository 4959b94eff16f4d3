/*
 * Checks cost weights from CaseCostWeightCalculation and catalogue status codes from
 * ReimbursementModul against the catalogues shipped for an admission year. The cases cover the
 * effects of length of stay, transfer, department type and a missing catalogue. An external
 * catalogue file given by path must reach only the module created with that path.
 */
using Torrador.IXROVO.DRG.Reimbursement;

namespace Backend.Tests.Drg;

public class CostWeightTests
{
    [Fact]
    public void CostWeightOfACaseComesFromTheShippedCatalogue()
    {
        // 8 calendar days less 1 leave day: 7 days, inside the stay limits of F62C (2024).
        decimal costWeight = CaseCostWeightCalculation.Instance.Calculate(null, new DateTime(2024, 3, 4, 10, 0, 0), new DateTime(2024, 3, 12, 8, 0, 0), 1, "F62C", "E", "A", "24000123", "01", "01");

        Assert.Equal(0.856m, costWeight);
    }

    /// <summary>
    /// Worked check against the 0.856 base weight of F62C: short stay 0.856 - 2 x 0.281 = 0.294,
    /// long stay 0.856 + 3 x 0.062 = 1.042, transfer 0.856 - 4 x 0.074 = 0.560. A missing catalogue
    /// gives 0.
    /// </summary>
    [Theory]
    [InlineData(2024, 1, "01", "A", "F62C", 0.294)] // short stay: (2 - 1 + 1) days x 0.281 deducted
    [InlineData(2024, 16, "01", "A", "F62C", 1.042)] // long stay: (16 - 14 + 1) days x 0.062 added
    [InlineData(2024, 3, "06", "A", "F62C", 0.560)] // transfer out: (7 - 3) days x 0.074 deducted
    [InlineData(2024, 3, "06", "A", "I68D", 0.623)] // transfer DRG: no transfer deduction
    [InlineData(2024, 7, "01", "C", "F62C", 0.803)] // attending-physician department: its own weight
    [InlineData(2023, 7, "01", "A", "F62C", 0)] // no catalogue shipped for 2023
    public void StayLimitsTransfersAndDepartmentChangeTheWeight(int year, int los, string sepMode, string deptType, string drg, double expected)
    {
        // Here the length of stay is passed directly, so the times and leave days are null.
        decimal costWeight = CaseCostWeightCalculation.Instance.Calculate(los, new DateTime(year, 3, 4), null, null, drg, "E", deptType, "24000123", sepMode, "01");

        // Attributes cannot hold decimal values, so the expected value arrives as a double.
        // Casting these short values to decimal gives them exactly.
        Assert.Equal((decimal)expected, costWeight);
    }

    [Theory]
    [InlineData("", "10")]
    [InlineData("Z99Z", "11")]
    [InlineData("F62C", "00")]
    public void StatusTellsWhetherTheDrgIsInTheCatalogue(string drg, string expectedStatus)
    {
        var modul = ReimbursementModul.CreateReimbursementModulVersion(GDRGVersionManager.GetVersionByAdmissionDate(new DateTime(2024, 3, 4)), null);
        var context = (ReimbursementContext)modul.CreateContext();
        context.Drg = drg;
        // Only the DRG varies. Department type and length of stay are fixed, so the status depends
        // on whether the DRG is in the catalogue.
        context.AbtTyp = 1;
        context.Vwd = 7;

        modul.CalculateReimbursement(context, false);

        Assert.Equal(expectedStatus, context.EntgStatus);
    }

    [Fact]
    public void AnExternalCatalogueOnlyReachesTheModuleThatNamesIt()
    {
        var catalogue = Path.GetTempFileName();
        // A header plus one DRG that is absent from the shipped catalogue. Fields are separated by
        // semicolons, and the weight uses a decimal comma.
        File.WriteAllLines(catalogue, new[] { "DRG;Partition;Text;BewRelHa", "Z98Z;A;External only;1,000" });
        string Status(string reimbursementCatalog)
        {
            var modul = ReimbursementModul.CreateReimbursementModulVersion(GDRGVersionManager.GetVersionByAdmissionDate(new DateTime(2024, 3, 4)), reimbursementCatalog);
            var context = (ReimbursementContext)modul.CreateContext();
            context.Drg = "Z98Z";
            context.AbtTyp = 1;
            context.Vwd = 7;
            modul.CalculateReimbursement(context, false);
            return context.EntgStatus;
        }

        // The module built with the file knows Z98Z (00). The one built without a path does not
        // (11).
        Assert.Equal(("00", "11"), (Status(catalogue), Status(null)));
        File.Delete(catalogue);
    }
}
