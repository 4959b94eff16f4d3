
/*
 * Grants a group a feature under a role by three ids; no key is declared here.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraGroupPermission
{
    public int GroupID { get; set; }

    public int FeatureID { get; set; }

    public int GroupRoleID { get; set; }
}
