/*
 * Mutable property bag with no behaviour: the fields of BegehungsfallDatenDTO plus
 * MandantOrganisationId, TeilnehmerOrganisationId and VorgangsId, the identifiers several other
 * DTOs here also carry.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class BegehungsfallDto {
    public String Ablehnungsgrund {
        get;
        set;
    }
    /// <summary>
    /// Three-state: null is distinct from false, so consumers must handle the unset case.
    /// </summary>
    public Boolean? Antwort {
        get;
        set;
    }
    public String EntlassendeFachabteilungKey {
        get;
        set;
    }
    public String EntlassendeFachabteilungName {
        get;
        set;
    }
    public String Id {
        get;
        set;
    }
    public String KasseIkNummer {
        get;
        set;
    }
    public String KhIkzAbrechnungsfall {
        get;
        set;
    }
    public String KhStandortnummer {
        get;
        set;
    }
    public String Kvnr {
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
    public String Vorgangsnummer {
        get;
        set;
    }
}
