/*
 * Read-only entry with a double amount, string id and text, int category and an int array.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
 	public interface IZusatzEntgelt
 	{
 		double GetBetrag();

 		string GetId();

 		int GetKategorie();

 		int[] GetOPCodes();

 		string GetText();
 	}
}
