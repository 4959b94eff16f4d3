/*
 * Holds an optional timestamp and an optional status enum, and both start null.
 */
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.CaldaVex.Elveria.Models;

public class SystemHealthResponse
{
    public DateTime? Date { get; set; }
    public SystemHealthResponseStatus? ResponseStatus { get; set; }
}
