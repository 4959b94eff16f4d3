/*
 * Plugs the DRG2007.zip resource into the base calculation. HandleCooperation rewrites an
 * AufnAnlass of "K", in any letter case, to "V". A short-stay deduction is allowed when
 * IsVerlegungsfall is false or both IsVerlegungEntlassung and IsVerlegungsDrg are true.
 */
using System;

namespace Torrador.IXROVO.DRG.Reimbursement;

public class ReimbursementModul2007 : ReimbursementModul
{
	public ReimbursementModul2007(string reimbursementCatalog)
		: base(reimbursementCatalog)
	{
	}

	protected override string GetReimbursementCatalogDefault()
	{
		return "DRG2007.zip";
	}

	protected override void HandleCooperation(IReimbursementContext context)
	{
		if (context.AufnAnlass != null && context.AufnAnlass.Equals("K", StringComparison.InvariantCultureIgnoreCase))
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
