/*
 * Creates a context and runs a calculation on it; CalculateReimbursement returns nothing.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    public interface IReimbursementModul
    {
        void CalculateReimbursement(IReimbursementContext iContext, bool optionsReimbursementTs);

        IReimbursementContext CreateContext();

    }
}
