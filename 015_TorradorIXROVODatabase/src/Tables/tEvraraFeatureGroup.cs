/*
 * Lookup row keyed by FeatureGroupID; no other column is mapped here.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraFeatureGroup
{
    [Key]
    public int FeatureGroupID { get; set; }
}
