/*
 * Plugs the DRG2005.zip resource into the base calculation. HandleCooperation rewrites an
 * AufnAnlass of "K", in any letter case, to "V", and a short-stay deduction is allowed only when
 * IsVerlegungsfall is false.
 */
using System;

namespace Torrador.IXROVO.DRG.Reimbursement;

public class ReimbursementModul2005 : ReimbursementModul
{
	public ReimbursementModul2005(string reimbursementCatalog)
		: base(reimbursementCatalog)
	{
	}

	protected override string GetReimbursementCatalogDefault()
	{
		return "DRG2005.zip";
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
		return !context.IsVerlegungsfall;
	}
}
