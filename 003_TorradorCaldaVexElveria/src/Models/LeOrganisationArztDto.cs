/*
 * Lacks the organisation and Vorgang identifiers; ErstelltAm keeps its offset and may be null.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class LeOrganisationArztDto {
    public String Arztnummer {
        get;
        set;
    }
    public DateTimeOffset? ErstelltAm {
        get;
        set;
    }
    public String ErstelltVon {
        get;
        set;
    }
    public String Id {
        get;
        set;
    }
}
