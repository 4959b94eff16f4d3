/*
 * Holds a document request as settable strings only; nothing is parsed or checked, so each code
 * and its text (ClassCode/ClassCodeText, TypeCode/TypeCodeText, EventCodeList/EventCodeListText)
 * are independent fields that callers must keep consistent.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class DocumentRequestDto {
    public String DocumentArt {
        get;
        set;
    }
    public String DocumentType {
        get;
        set;
    }
    public String Erlaeuterung {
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
    public String DocumentTitle {
        get;
        set;
    }
    public String ClassCode {
        get;
        set;
    }
    public String ClassCodeText {
        get;
        set;
    }
    /// <summary>
    /// Held as one string; any list format inside it is not enforced here.
    /// </summary>
    public String EventCodeList {
        get;
        set;
    }
    public String EventCodeListText {
        get;
        set;
    }
    public String TypeCodeText {
        get;
        set;
    }
    public String TypeCode {
        get;
        set;
    }
}
