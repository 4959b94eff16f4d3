/*
 * Plugs DRG2017.zip into the base calculation. HandleCooperation sets AufnAnlass to "V" when its
 * ToUpper form is "K", and a short-stay deduction is allowed when IsVerlegungsfall is false or
 * both IsVerlegungEntlassung and IsVerlegungsDrg are true.
 */
namespace Torrador.IXROVO.DRG.Reimbursement;

internal class ReimbursementModul2017 : ReimbursementModul
{
	public ReimbursementModul2017(string reimbursementCatalog)
		: base(reimbursementCatalog)
	{
	}

	protected override string GetReimbursementCatalogDefault()
	{
		return "DRG2017.zip";
	}

	protected override void HandleCooperation(IReimbursementContext context)
	{
		if (context.AufnAnlass != null && context.AufnAnlass.ToUpper() == "K")
		{
			((ReimbursementContext)context).AufnAnlass = "V";
		}
	}

	protected override bool ShortLayerAllowed(IReimbursementContext context)
	{
		if (!context.IsVerlegungsfall || (context.IsVerlegungEntlassung && context.IsVerlegungsDrg))
		{
			return true;
		}
		return false;
	}
}
