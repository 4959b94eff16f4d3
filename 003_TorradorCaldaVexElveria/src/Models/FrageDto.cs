/*
 * Plain settable strings with no logic, carrying its own Id plus the MandantOrganisationId,
 * TeilnehmerOrganisationId and VorgangsId shared by other DTOs.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class FrageDto {
    /// <summary>
    /// A string here, unlike the Boolean? Antwort of the Begehungsfall DTOs, so values need
    /// conversion between them.
    /// </summary>
    public String Antwort {
        get;
        set;
    }
    public String Ergebnis {
        get;
        set;
    }
    public String Erlaeuterung {
        get;
        set;
    }
    public String FrageStellung {
        get;
        set;
    }
    public String FrageText {
        get;
        set;
    }
    public String Herkunft {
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
