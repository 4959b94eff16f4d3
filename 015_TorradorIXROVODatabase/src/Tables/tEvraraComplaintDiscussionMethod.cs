/*
 * Lookup row keyed by DiscussionMethodID; no other column is mapped here.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintDiscussionMethod
{
    [Key]
    public int DiscussionMethodID { get; set; }
}
