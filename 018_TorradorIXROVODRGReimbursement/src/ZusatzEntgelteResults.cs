/*
 * Holds an IZusatzEntgelt array and a double total in public writable fields. The constructor
 * stores both as given; it does not compute the total from the array.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    public class ZusatzEntgelteResults
    {
        public IZusatzEntgelt[] zusatzEntgelte;

        public double zeGesamtBetrag;

        public ZusatzEntgelteResults(IZusatzEntgelt[] ze, double zeGesamtBetrag_0)
        {
            zusatzEntgelte = ze;
            zeGesamtBetrag = zeGesamtBetrag_0;
        }
    }
}
