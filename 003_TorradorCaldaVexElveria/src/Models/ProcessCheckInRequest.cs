/*
 * Groups five nullable strings, Betreff through VorgangsText, into a request object with no logic
 * or validation.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class ProcessCheckInRequest
    {
        public string? Betreff { get; set; }

        public string? ExterneVorgangsNummer { get; set; }

        public string? VorgangsArt { get; set; }

        public string? VorgangsId { get; set; }

        public string? VorgangsText { get; set; }
    }
}
