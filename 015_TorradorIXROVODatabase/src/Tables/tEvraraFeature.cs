/*
 * Feature row keyed by FeatureID; tEvraraGroupPermission refers to it by id.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraFeature
{
    [Key]
    public int FeatureID { get; set; }
}
