/*
 * Holds one key/value pair of event information plus its own Id, all as nullable strings.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class EventInfoData
    {
        public string? EventInfoKey { get; set; }

        public string? EventInfoValue { get; set; }

        public string? Id { get; set; }
    }
}
