/*
 * Declares a listener contract whose only member is a parameterless void Reset.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
	public interface IDrgCatalogListener
	{
		void Reset();
	}
}
