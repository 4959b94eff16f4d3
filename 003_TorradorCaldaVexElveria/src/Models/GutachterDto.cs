/*
 * Settable-string record with Id, the Mandant/Teilnehmer/Vorgang identifiers shared by other DTOs,
 * and Name and Vorname as separate fields.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class GutachterDto {
    public String Id {
        get;
        set;
    }
    public String MandantOrganisationId {
        get;
        set;
    }
    public String Name {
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
    public String Vorname {
        get;
        set;
    }
}
