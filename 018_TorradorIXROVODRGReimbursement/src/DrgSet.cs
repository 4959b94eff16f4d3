using System.Collections.Generic;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    /// <summary>
    /// A cost-weight catalogue keyed by DRG code. Adding a DRG whose code is already present
    /// replaces it, so a merged external catalogue overrides the built-in entries.
    /// </summary>
    public class DrgSet
    {
        private readonly Dictionary<string, Drg> _drgs = new();

        public IEnumerable<Drg> DrgList => _drgs.Values;

        public void AddDrg(Drg drg)
        {
            _drgs[drg.DrgCode] = drg;
        }

        /// <summary>
        /// Null when the code is not in the catalogue.
        /// </summary>
        public Drg GetDrg(string drgCode)
        {
            return _drgs.TryGetValue(drgCode, out var drg) ? drg : null;
        }
    }
}
