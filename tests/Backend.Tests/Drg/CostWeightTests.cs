using Torrador.IXROVO.DRG.Reimbursement;

namespace Backend.Tests.Drg;

public class CostWeightTests
{
    [Theory]
    [InlineData("", "10")]
    [InlineData("Z99Z", "11")]
    [InlineData("F62C", "00")]
    public void StatusTellsWhetherTheDrgIsInTheCatalogue(string drg, string expectedStatus)
    {
        var modul = ReimbursementModul.CreateReimbursementModulVersion(GDRGVersionManager.GetVersionByAdmissionDate(new DateTime(2024, 3, 4)), null);
        var context = (ReimbursementContext)modul.CreateContext();
        context.Drg = drg;
        context.AbtTyp = 1;
        context.Vwd = 7;

        modul.CalculateReimbursement(context, false);

        Assert.Equal(expectedStatus, context.EntgStatus);
    }
}
