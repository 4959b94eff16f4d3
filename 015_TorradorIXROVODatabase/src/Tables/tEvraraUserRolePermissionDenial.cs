
/*
 * Plain row pairing a UserRoleID with a FeatureID, with no key attribute on either property.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraUserRolePermissionDenial
{
    public int UserRoleID { get; set; }

    public int FeatureID { get; set; }
}
