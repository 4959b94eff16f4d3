/*
 * Plugs the DRG2003.zip resource into the base calculation with an empty HandleCooperation hook; a
 * short-stay deduction is allowed only when IsVerlegungsfall is false.
 */
namespace Torrador.IXROVO.DRG.Reimbursement;

public class ReimbursementModul2003 : ReimbursementModul
{
	public ReimbursementModul2003(string reimbursementCatalog)
		: base(reimbursementCatalog)
	{
	}

	protected override string GetReimbursementCatalogDefault()
	{
		return "DRG2003.zip";
	}

	protected override void HandleCooperation(IReimbursementContext context)
	{
	}

	protected override bool ShortLayerAllowed(IReimbursementContext context)
	{
		return !context.IsVerlegungsfall;
	}
}
