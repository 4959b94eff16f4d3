
/*
 * Plain row pairing a UserID with a FeatureID, with no key attribute on either property.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraUserPermissionDenial
{
    public int UserID { get; set; }

    public int FeatureID { get; set; }
}
