/*
 * Mutable data holder with no logic or validation; its properties are those of BegehungsfallDto
 * minus MandantOrganisationId, TeilnehmerOrganisationId and VorgangsId.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class BegehungsfallDatenDTO {
    public String Ablehnungsgrund {
        get;
        set;
    }
    /// <summary>
    /// Nullable, so a missing value stays null rather than defaulting to false.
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
    public String Vorgangsnummer {
        get;
        set;
    }
}
