/*
 * Settable strings plus a nullable Korrespondenz flag, with Id and the Mandant/Teilnehmer/Vorgang
 * identifiers shared by the other DTOs; no field is validated or related to another.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class LokationDTO {
    public String AttributeValue {
        get;
        set;
    }
    public String Hausnummer {
        get;
        set;
    }
    public String Id {
        get;
        set;
    }
    /// <summary>
    /// Null means not supplied, distinct from false.
    /// </summary>
    public Boolean? Korrespondenz {
        get;
        set;
    }
    public String Land {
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
    public String Ort {
        get;
        set;
    }
    public String Plz {
        get;
        set;
    }
    public String Strasse {
        get;
        set;
    }
    public String TeilnehmerOrganisationId {
        get;
        set;
    }
    /// <summary>
    /// Free text; no set of allowed values is enforced here.
    /// </summary>
    public String Type {
        get;
        set;
    }
    public String VorgangsId {
        get;
        set;
    }
}
