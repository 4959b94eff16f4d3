/*
 * Carries text fields, an optional Status and two numeric values, and holds no logic.
 */
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.CaldaVex.Elveria.Classes.Search;

public class OrganizationSearchQuery
{
    public string HauptIkNummer { get; set; }
    public string IkNummer { get; set; }
    public string Kuerzel { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// Defaults to 50, and Offset defaults to 0.
    /// </summary>
    public int Limit { get; set; } = 50;
    public int Offset { get; set; }
    public Status? Status { get; set; }
}
