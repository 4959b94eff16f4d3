
/*
 * Links a complaint to a contact person by their two ids; no key is declared here.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintContactPerson
{
    public int ComplaintID { get; set; }

    public int ContactPersonID { get; set; }

    public virtual tEvraraComplaint Complaint { get; set; }
}
