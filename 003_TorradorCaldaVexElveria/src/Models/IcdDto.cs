/*
 * String-only holder pairing IcdKey with IcdText plus Id and the shared identifiers; nothing ties
 * the text to the key.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class IcdDto {
    public String IcdKey {
        get;
        set;
    }
    public String IcdText {
        get;
        set;
    }
    public String Id {
        get;
        set;
    }
    public String MandantOrganisationId {
        get;
        set;
    }
    public String TeilnehmerOrganisationId {
        get;
        set;
    }
    public String VorgangsId {
        get;
        set;
    }
}
