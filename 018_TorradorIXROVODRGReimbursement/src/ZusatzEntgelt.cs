/*
 * Implements IZusatzEntgelt by storing five constructor values in readonly fields. Each virtual
 * getter returns one of them unchanged.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    internal class ZusatzEntgelt : IZusatzEntgelt
    {
        public virtual double GetBetrag()
        {
            return _preis;
        }

        public virtual string GetId()
        {
            return _id;
        }

        public virtual int GetKategorie()
        {
            return _kategorie;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller's changes to its elements show
        /// up in every later call.
        /// </summary>
        public virtual int[] GetOPCodes()
        {
            return _opCodes;
        }

        public virtual string GetText()
        {
            return _text;
        }

        /// <summary>
        /// Stores the arguments as given, without checks, so null id, text or array values are
        /// kept.
        /// </summary>
        internal ZusatzEntgelt(string id0, string text1, int kategorie2, double preis3, int[] opCodes4)
        {
            _id = id0;
            _text = text1;
            _kategorie = kategorie2;
            _preis = preis3;
            _opCodes = opCodes4;
        }

        private readonly string _id;

        private readonly int _kategorie;

        private readonly int[] _opCodes;

        private readonly double _preis;

        private readonly string _text;
    }
}
