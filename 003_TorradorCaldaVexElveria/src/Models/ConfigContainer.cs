/*
 * Groups string settings under a module and a name. Entrys stays null until it is assigned, and
 * each key can appear in it only once.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class ConfigContainer
    {
        public string Id { get; set; }
        public string Module { get; set; }
        public string Name { get; set; }

        public Dictionary<string, string> Entrys { get; set; }
    }
}
