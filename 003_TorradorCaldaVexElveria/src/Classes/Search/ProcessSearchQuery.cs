/*
 * Carries the values of a process query as settable properties with no logic, and its text and
 * DateTimeOffset values start null until assigned.
 */
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.CaldaVex.Elveria.Classes.Search;

public class ProcessSearchQuery
{
    public string Auftragsnummer { get; set; }
    public string Id { get; set; }
    public string BearbeiterBenutzerName { get; set; }
    public DateTimeOffset? ErstelltAmBis { get; set; }
    public DateTimeOffset? ErstelltAmVon { get; set; }
    public string FallNr { get; set; }
    public DateTimeOffset? FristBis { get; set; }
    public DateTimeOffset? FristVon { get; set; }
    public DateTimeOffset? GesperrtAm { get; set; }
    public Herkunft? Herkunft { get; set; }
    public string IkNummer { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// Defaults to 50, and Offset to 0, as in OrganizationSearchQuery.
    /// </summary>
    public int Limit { get; set; } = 50;
    public int Offset { get; set; }
    public Status? Status { get; set; }
    public DateTimeOffset? UpdateBis { get; set; }
    public DateTimeOffset? UpdateVon { get; set; }
    public VorgangsStatus? VorgangsStatus { get; set; }
    /// <summary>
    /// Unlike the other enum properties this one is not nullable, so an unset query holds the
    /// enum's zero value rather than null.
    /// </summary>
    public VorgangsTyp VorgangsTyp { get; set; }
}
